// Stand-in for the engine's Screen (not the real engine): a 1920 x 1080 screen.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; } = 1920;

        public static int height { get; } = 1080;
    }
}
