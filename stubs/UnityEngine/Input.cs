// Stand-in for the engine's Input (not the real engine): nothing is pressed unless the host says so.
// The host sets input between frames: Input.mousePosition = new Vector3(x, y, 0);
// Input.SetMouseButtonUp(0) (a release of that button) and Input.PressKey(KeyCode.Escape) are seen
// by the scripts during the next Engine.Frame only, and cleared at its end.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<int> buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButtonUp(int button)
        {
            return buttonsUp.Contains(button);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static void SetMouseButtonUp(int button)
        {
            buttonsUp.Add(button);
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void EndFrame()
        {
            buttonsUp.Clear();
            keysDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
