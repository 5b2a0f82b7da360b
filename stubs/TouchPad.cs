// Stand-in for the Standard Assets cross-platform touch pad, which is not here: it only keeps the
// sensitivity the game gives it; there is no touch input.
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
