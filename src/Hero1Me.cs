using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// The player's hero portrait. It caches its own sprite at Start and reads the name from PlayName.
/// </summary>
public class Hero1Me : Hero
{
    // Start is called before the first frame update
    void Start()
    {
        herome = gameObject.GetComponent<Image>().sprite;
        string namehero = aplay.name;
      
    }

    
}
