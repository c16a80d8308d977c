// Stand-in for Unity's UI (UGUI): Graphic, Image, RawImage, Text. Nothing is drawn; the alpha
// is kept for the player's screen.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        private float alpha = 1;

        public CanvasRenderer canvasRenderer => new CanvasRenderer(this);

        /// <summary>Duration 0 sets the alpha at once.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            this.alpha = alpha;
        }

        public sealed class CanvasRenderer
        {
            private readonly Graphic graphic;

            internal CanvasRenderer(Graphic graphic)
            {
                this.graphic = graphic;
            }

            public float GetAlpha() => graphic.alpha;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }
}
