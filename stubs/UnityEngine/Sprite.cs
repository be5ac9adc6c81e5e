// Stand-in for the engine's Sprite (not the real engine): an image asset with only a name, drawn nowhere.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }
}
