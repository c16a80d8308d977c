/*
 * Sets the camera's orthographic size to half the screen height at 100 pixels per unit, then
 * multiplies this object's current localScale by view width over sprite width in landscape, or
 * view height over sprite height in portrait, and centers it at the origin; cam and background
 * must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoPiver : MonoBehaviour
{
    public Image background;
    public Camera cam;
    void Awake()
    {
        cam = cam.GetComponent<Camera>();
        // A 1080-pixel-high screen gives 540 / 100 = 5.4 units.
        cam.orthographicSize = (Screen.height / 2f) / 100;
        float height = cam.orthographicSize * 2;
        Vector2 cameraSize = new Vector2(cam.aspect * height, height);
        Vector2 spriteSize = background.sprite.bounds.size;
        Vector2 backgroundScale = transform.localScale;
        if (cameraSize.x >= cameraSize.y)
        {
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
}
