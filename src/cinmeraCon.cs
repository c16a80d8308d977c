/*
 * Fits a SpriteRenderer background to the screen. The camera's orthographic size becomes half the
 * screen height at 100 pixels per unit, and this object is scaled so the sprite's width matches
 * the view in landscape, or its height in portrait, then centered.
 */
using UnityEngine;

public class cinmeraCon : MonoBehaviour
{
    public SpriteRenderer background;
    public Camera cam;
    private void Awake()
    {
        cam = cam.GetComponent<Camera>();
        // 1080 pixels gives 5.4 units.
        cam.orthographicSize = (Screen.height / 2f) / 100;
        background = background.GetComponent<SpriteRenderer>(); 
        float height = cam.orthographicSize * 2;
        Vector2 cameraSize = new Vector2(cam.aspect * height, height);
        Vector2 spriteSize = background.sprite.bounds.size;
        Vector2 backgroundScale = transform.localScale;
        if (cameraSize.x >= cameraSize.y)
        {
            // With 1920 by 1080 the view is 19.2 by 10.8 units, so a sprite 10 units wide is
            // scaled by 1.92.
            backgroundScale *= cameraSize.x / spriteSize.x;
        }
        else
        {
            backgroundScale *= cameraSize.y / spriteSize.y;
        }
        transform.position = Vector2.zero;
        transform.localScale = backgroundScale;
        print("cam:" + cam.orthographicSize);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
