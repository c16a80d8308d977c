/*
 * Base hero whose hit points are shown in a child Text label. Awake finds the parent's PlayName
 * and the label, and subclasses such as Hero1Me and Hero2dir set herome in their own Start.
 */
using UnityEngine.UI;
using UnityEngine;

public class Hero : MonoBehaviour
{
    // Start is called before the first frame update
    protected Sprite herome;
    protected PlayName aplay;

    //主角我们英雄的血量
    private int hpCount = 30;
    public int maxHp = 30;
    public int minHp;

    private Text hplabel;

    void Awake()
    {
        aplay = transform.parent.GetComponent<PlayName>();
     
        hplabel = gameObject.GetComponentInChildren<Text>();
    }
    void Start()
    {
     
    }
    public void TakeDamage(int damage)
    {
        // There is no lower bound here: 30 minus 35 is shown as -5.
        hpCount -= damage;

        if (hpCount <= minHp)
        {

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
        }
    }
}
