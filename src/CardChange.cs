/*
 * Runs one card's shuffle and the shared description popup. For transFortime seconds after
 * spawning, Update sets this Image to a random sprite from cardName each frame. It then stops and
 * reads attack and life digits from the final sprite's name into the child labels. Separately,
 * touchbutton, which the drop slot calls, copies a card's sprite onto the DesCard image and starts
 * a showtime-second linear fade that Update runs down to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardChange : MonoBehaviour
{
    public Sprite[] cardName;
    public float transFortime = 2f,timmer;
    private float showTimmer;
    private bool isTransForing = true;
    private int TransForSpeed = 15;
    private float showtime = 2f;

    private CardInsitate cardCons;
    private GameObject setumei;
    private bool cardBo;
    private Text Attacks;
    private Text life;
    public int hp, harm;
    private GameObject hpcard;
    private GameObject harmcard;
    void Start()
    {
      
        // Find only returns active objects, so DesCard, hp, harm and CardGroup must be active when
        // this card starts; a zero-duration CrossFadeAlpha hides the popup and its labels at once.
        setumei = GameObject.Find("DesCard");
        hpcard = GameObject.Find("hp");
        harmcard = GameObject.Find("harm");
        cardCons = GameObject.Find("CardGroup").GetComponent<CardInsitate>();
        setumei.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
        hpcard.GetComponent<Text>().CrossFadeAlpha(0, 0, false);
        harmcard.GetComponent<Text>().CrossFadeAlpha(0, 0, false);
        Attacks = transform.Find("Attack").GetComponent<Text>();
        life = transform.Find("life").GetComponent<Text>();
    }
    void Update()
    {
       
       if(cardBo==true)
        {
            // The fade has its own showTimmer, so a shuffle running at once does not speed it up.
            showTimmer = showTimmer + Time.deltaTime;//计数器
            if (showTimmer > showtime)
            {
                setumei.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
                cardBo = false;
                showTimmer = 0;
            }
            else
            {
                // Linear fade: with showtime 2 and showTimmer 0.5, alpha is (2 - 0.5) / 2 = 0.75.
                float alpha = (showtime - showTimmer) / showtime;
                setumei.GetComponent<Image>().CrossFadeAlpha(alpha, 0f, false);
            }
        } 
       if(isTransForing == true)
        {
            timmer = timmer + Time.deltaTime;//计数器
            // Random.Range with ints excludes the max, so i is 1 to 12; dividing by
            // 1/TransForSpeed scales it by about 15, and the modulo wraps it into cardName, which
            // must not be empty or % throws.
            int i = Random.Range(1, 13);
            int c = (int)(i / (1f / TransForSpeed));
            c %= cardName.Length;
            this.gameObject.GetComponent<Image>().sprite = cardName[c];
            if (timmer >= transFortime) {
                isTransForing = false;
                timmer = 0;
                initProcit();

            
            }
        }
    }
    private void UpdateShow()
    {
        Attacks.text = harm + "";
        life.text = hp + "";
    }
    private void initProcit()
    {
        string spriteName = this.gameObject.GetComponent<Image>().sprite.name;
         // Subtracting 48, the code of '0', turns the digit characters at index 7 and 9 into
         // numbers, so the name needs at least ten characters.
         harm = spriteName[7]-48;
         hp = spriteName[9]-48;
            life.text = hp + "";
            Attacks.text = harm + "";
    }
   public void touchbutton(GameObject ole)
    {
        setumei.GetComponent<Image>().sprite = ole.GetComponent<Image>().sprite;
        setumei.GetComponent<Image>().CrossFadeAlpha(1, 0f, false);
        cardBo = true;
    }
}
