using UnityEngine;
using UnityEngine.UI;

public class CardEvent : MonoBehaviour
{
    public static Sprite cardName;
    public  bool touchbo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Static field: the last card to run Update each frame overwrites the shared sprite.
        cardName = this.gameObject.GetComponent<Image>().sprite;
    }
}
