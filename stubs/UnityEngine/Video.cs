// Stand-in for Unity's video player: it plays from the start of its scene until Stop() or the
// clip's end; no frames are decoded.
namespace UnityEngine.Video
{
    public enum VideoRenderMode
    {
        RenderTexture,
        APIOnly,
    }

    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        private readonly float startTime = Time.time;
        private Texture frame;

        public VideoClip clip { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public RenderTexture targetTexture { get; set; }

        private bool stopped;

        public bool isPlaying => clip != null && !stopped && Time.time - startTime < clip.length;

        /// <summary>The picture, from the start of play until Stop(); it keeps the last frame after the clip's end.</summary>
        public Texture texture => stopped || clip == null ? null : frame ?? (frame = new RenderTexture(512, 512, 0));

        public void Stop()
        {
            stopped = true;
        }
    }
}
