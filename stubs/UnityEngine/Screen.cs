// Stand-in for the engine's Screen (not the real engine): a size the host may set (1920 x 1080 by default).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }
}
