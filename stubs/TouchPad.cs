// Stand-in for the standard assets' cross-platform touch pad: only keeps its sensitivity.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class TouchPad : MonoBehaviour
    {
        public float sensitivity;

        public void setSensitivity(float value)
        {
            sensitivity = value;
        }
    }
}
