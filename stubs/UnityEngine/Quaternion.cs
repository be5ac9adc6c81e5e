// Stand-in for the engine's Quaternion (not the real engine): only the identity, which is all the game uses.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }
}
