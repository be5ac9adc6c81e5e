// Stand-in for the engine's KeyCode (not the real engine): the keys the game reads, with the engine's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        Space = 32
    }
}
