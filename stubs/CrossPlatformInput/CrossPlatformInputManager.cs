// Stand-in for Unity Standard Assets' CrossPlatformInputManager: buttons pressed by the host.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        // For each button, the frame during which its last press is seen.
        static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();

        // Presses the button: GetButtonDown answers true during the next frame only.
        public static void SetButtonDown(string name)
        {
            downFrame[name] = Time.frameCount + 1;
        }

        public static bool GetButtonDown(string name)
        {
            int frame;
            return downFrame.TryGetValue(name, out frame) && frame == Time.frameCount;
        }
    }
}
