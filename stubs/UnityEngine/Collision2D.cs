// Stand-in for the engine's Collision2D (not the real engine): the other side of a 2D contact.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(Collider2D other, Vector2 point)
        {
            collider = other;
            contacts = new[] { new ContactPoint2D { point = point } };
        }

        public Collider2D collider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }

        public ContactPoint2D[] contacts { get; }
    }
}
