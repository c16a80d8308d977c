using UnityEngine;
using UnityEngine.UI;

public class NameGet : MonoBehaviour
{
    Image HeroName;
    public static string namehero;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Finds "hero" every frame and publishes its sprite name in the static namehero for other
        // scripts.
        HeroName = GameObject.Find("hero").GetComponent<Image>();
        namehero = HeroName.sprite.name;


    }
}
