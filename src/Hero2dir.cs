using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The opponent's portrait. It reads PlayName.name2 every frame.
/// </summary>
public class Hero2dir : Hero
{
    // Start is called before the first frame update
    void Start()
    {
        herome = gameObject.GetComponent<Image>().sprite;
        
    }

    // Update is called once per frame
    void Update()
    {
        string nameheros = aplay.name2;
       
    }
}
