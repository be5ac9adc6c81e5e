// Stand-in for the engine's UI Image (not the real engine): a sprite, an override sprite (not copied by Instantiate, as in the engine) and a fill amount.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        Sprite overridden;
        [SerializeField] float fill = 1f;

        [field: SerializeField] public Sprite sprite { get; set; }

        // Reads the sprite shown: the override if set, else sprite.
        public Sprite overrideSprite
        {
            get { return overridden != null ? overridden : sprite; }
            set { overridden = value; }
        }

        // Kept between 0 and 1.
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Clamp01(value); }
        }
    }
}
