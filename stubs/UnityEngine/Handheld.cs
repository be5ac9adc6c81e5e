// Stand-in for the engine's Handheld (not the real engine): there is no device to shake.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
        }
    }
}
