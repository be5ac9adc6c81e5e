// Stand-in for the engine's Rect (not the real engine): a rectangle given to Sprite.Create, which keeps nothing of it.
namespace UnityEngine
{
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }
}
