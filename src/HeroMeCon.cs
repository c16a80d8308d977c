/*
 * Tracks the player hero's hit points in a child Text label. Start caches the parent's PlayName
 * and prints its name, and Update maps E to one point of damage and R to one point of healing.
 */
using UnityEngine.UI;
using UnityEngine;

public class HeroMeCon : MonoBehaviour
{
    // Start is called before the first frame update
    Sprite herome;
    PlayName aplay;

    void Awake()
    {
      
    }
    void Start()
    {
        aplay = transform.parent.GetComponent<PlayName>();
        herome = gameObject.GetComponent<Image>().sprite;
        string namehero = aplay.name;
        print("英雄的名字Me是:" + namehero);
        // The label is only found here, so TakeDamage and PlusHp need Start to have run first.
        hplabel = gameObject.GetComponentInChildren<Text>();
    }



    //主角我们英雄的血量
    private int hpCount =30;
    public int maxHp = 30;
    public int minHp;
    private Text hplabel;

    public void TakeDamage(int damage)
    {
        hpCount -= damage;

        if (hpCount <= minHp)
        {

        }
        hplabel.text =  hpCount+string.Empty;
    }
    
    public void PlusHp(int hp)
    {
        hpCount += hp;
        // Healing stops at maxHp, so 28 plus 5 is stored as 30.
        if (hpCount>=maxHp)
        {
            hpCount = maxHp;
        }
        hplabel.text = hpCount + string.Empty;
    }

    // Update is called once per frame
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            TakeDamage(1);
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            PlusHp(1);
        }
    
    }
}
