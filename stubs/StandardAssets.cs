// Stand-in for Unity's Standard Assets (SmoothFollow and CrossPlatformInputManager) and the CN
// Controls joystick package (CnInputManager): the axes come from the host's Input.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10, height = 5;

        // The camera keeps behind and above its target.
        void LateUpdate()
        {
            if (target)
            {
                transform.position = target.position + new Vector3(0, height, -distance);
            }
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}
