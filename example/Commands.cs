// The typed commands of the start: taps on the on-screen buttons, keys, buttons and axes held,
// waiting, and a printout of what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using HWRWeaponSystem;

public static class Commands
{
    static readonly string[] flags = { "Idle", "Walk", "BackWalk", "TurnLeft", "TurnRight", "WalkTurnLeft", "WalkTurnRight", "Dead" };

    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                break;
            case "tap" when w.Length > 1:
                Tap(w[1], w.ElementAtOrDefault(2));
                Frame();
                break;
            case "key" when w.Length > 1 && Enum.TryParse<KeyCode>(w[1], out var key):
                Input.SetKeyDown(key, true);
                Frame();
                Input.SetKeyDown(key, false);
                break;
            case "hold" when w.Length > 1:
                Input.SetButton(w[1], true);
                break;
            case "release" when w.Length > 1:
                Input.SetButton(w[1], false);
                break;
            case "axis" when w.Length > 2:
                Input.SetAxis(string.Join(" ", w[1..^1]), Number(w[^1]));
                break;
            case "wait" when w.Length > 1:
                for (int i = (int)Math.Round(Number(w[1]) / Engine.Step); i > 0 && !Application.quitting; i--)
                {
                    Frame();
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // One frame, and one more after a scene load so that the new scene has started.
    public static void Frame()
    {
        while (Engine.Frame())
        {
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // The active behaviour of the scene that has this public method gets the call.
    static void Tap(string method, string arg)
    {
        foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (b.enabled && m != null)
            {
                var args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        }
        Console.WriteLine("no button for " + method);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
        foreach (var go in Engine.Objects.Where(g => g.transform.parent == null))
        {
            Show(go, "");
        }
    }

    static void Show(GameObject go, string indent)
    {
        if (!go.activeSelf)
        {
            return;
        }
        var seen = new[]
        {
            go.GetComponent<Text>() is Text t ? "\"" + t.text + "\"" : null,
            go.GetComponent<Slider>() is Slider s ? "bar " + s.value + "/" + s.maxValue : null,
            go.GetComponent<Animation>() is Animation a && a.isPlaying ? "anim " + a.clip.name + (a[a.clip.name].speed < 0 ? " backward" : " forward") : null,
            go.GetComponent<Animator>() is Animator f ? string.Join(" ", flags.Where(f.GetBool)) : null,
            go.GetComponent<AudioSource>() is AudioSource au ? (au.mute ? "muted" : au.isPlaying ? "sound " + au.clip.name : null) : null,
            go.GetComponent<AudioListener>() is AudioListener l && !l.enabled ? "listener off" : null,
            go.tag == "Player" || go.tag == "Enemy" ? "at " + go.transform.position + " HP " + go.GetComponent<DamageManager>().HP : null,
        };
        Console.WriteLine(indent + go.name + string.Concat(seen.Where(x => !string.IsNullOrEmpty(x)).Select(x => " | " + x)));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
