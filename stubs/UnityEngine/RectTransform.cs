// Stand-in for the engine's RectTransform (not the real engine): a UI transform; anchoredPosition is localPosition's x and y.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
