// Stand-in for Unity's UI, navigation and scene modules (UnityEngine.UI, UnityEngine.AI,
// UnityEngine.SceneManagement): only the members the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;
        public float maxValue = 1;

        // Kept within 0..maxValue.
        public float value { get => current; set => current = Math.Clamp(value, 0, maxValue); }
    }

    public class Image : Behaviour
    {
    }
}

namespace UnityEngine.AI
{
    // No navigation mesh: while not stopped, the agent walks straight toward its destination.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool stopped, hasDestination;
        Vector3 destination;

        public void SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
        }

        public void Stop() => stopped = true;

        public void Resume() => stopped = false;

        void Update()
        {
            if (stopped || !hasDestination)
            {
                return;
            }
            var p = transform.position;
            float d = Vector3.Distance(p, destination), step = speed * Time.deltaTime;
            transform.position = d <= step ? destination : p + (destination - p) * (step / d);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.load = sceneName;
    }
}
