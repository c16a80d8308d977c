/*
 * Plays a video on a UI element until the viewer skips it or the clip stops, then reveals
 * UIActive. Start configures the VideoPlayer by UIMode: Image copies a 512×512 render texture into
 * a sprite every frame, RawImage shows player.texture directly, and None leaves the player's own
 * settings. The first mouse click shows the QuiTAnim prompt and a second click calls OnShowStop,
 * which stops the video and audio. OnShowStop also runs once player.isPlaying differs from the
 * local isPlaying flag.
 */
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine;

[RequireComponent(typeof(VideoPlayer))]
public class Movie : MonoBehaviour
{
    // Start is called before the first frame update
    public enum UIMode
    {
        None,
        Image,
        RawImage
    }


    bool isPlaying = true;
    RenderTexture movie;
    Texture2D texture;
    public VideoPlayer player;

    Image image;
    RawImage rawImage;
    public UIMode Ui; //ui显示模式

    public AudioSource audios;

    public GameObject UIActive;

    private bool showText = false;
    public GameObject QuiTAnim;
    void Start()
    {
        movie = new RenderTexture(512, 512, 24);
        player = GetComponent<VideoPlayer>();
        if (Ui == UIMode.Image)
        {
            image = GetComponent<Image>();
            player.renderMode = VideoRenderMode.RenderTexture;
            player.targetTexture = movie;
        }
        else if (Ui == UIMode.RawImage)
        {
            rawImage = GetComponent<RawImage>();
            // In APIOnly mode the player exposes frames only through player.texture, which Update
            // hands to the RawImage.
            player.renderMode = VideoRenderMode.APIOnly;
        }
        QuiTAnim.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Ui == UIMode.Image)
        {
            if (player.targetTexture == null)
                return;
            int width = player.targetTexture.width;
            int height = player.targetTexture.height;
            // One Texture2D and Sprite are made on the first frame and refilled every frame after.
            if (texture == null)
            {
                texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
                // The pivot (0.5, 0) anchors the sprite at its bottom centre.
                image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0));
            }
            // ReadPixels reads the active render target, so the video's target is made active.
            RenderTexture.active = player.targetTexture;
            texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            // Apply uploads the read pixels so that the sprite shows the new frame.
            texture.Apply();
        }
        if (Ui == UIMode.RawImage)
        {
            if (player.texture == null)
                return;
            rawImage.texture = player.texture;
        }
        if (isPlaying)
        {
            if (Input.GetMouseButtonDown(0) &&!showText)
            {
                QuiTAnim.SetActive(true);
                showText = true;
            }else if (Input.GetMouseButtonDown(0) && showText)
            {
                OnShowStop();
            }
            

        }
        
        // After OnShowStop both flags are false, so this branch stops firing.
        if (isPlaying != player.isPlaying)//以我们按下的状态为准
        {
            OnShowStop();
            QuiTAnim.SetActive(false);
            QuiTAnim.GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
        }

    }

    void OnShowStop()
    {
        player.Stop();
        audios.Stop();

        QuiTAnim.SetActive(false);
        QuiTAnim.GetComponent<Text>().CrossFadeAlpha(0f, 0f, false);
        UIActive.SetActive(true);
        // Clearing isPlaying ends click handling in later frames.
        isPlaying = false;
    }
}
