/*
 * Stores the last awakened instance in the static _instance. Show and Hide toggle this object;
 * hideParent fires the background Animator's start trigger and activates it, and hideMask
 * deactivates parent and activates background.
 */
using UnityEngine;

public class BlackMask : MonoBehaviour
{
    public static BlackMask _instance;
    public GameObject parent, background;
    private Animator anim;

    private void Awake()
    {
        _instance = this;
        gameObject.SetActive(true);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void hideParent()
    {
        anim = background.GetComponent<Animator>();
        anim.SetTrigger("start");
        background.SetActive(true);
    }

    public void hideMask()
    {
        parent.SetActive(false);
        background.SetActive(true);
    }
}
