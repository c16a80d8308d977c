using UnityEngine;
using UnityEngine.UI;

public class DesController : MonoBehaviour
{
    public float showTime = 2f;
    //显示 的图片
    private Sprite sprited;
    private Text hplabel;//数值lable
    private Text harmlabel;
    private float timer = 0;//计数器
    private bool isShoot = false;
    private void Awake()
    {
    }
    void Start()
    {
        hplabel = transform.Find("hp").GetComponent<Text>();
        harmlabel = transform.Find("harm").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        string spriteName = gameObject.GetComponent<Image>().sprite.name;

        // Only sprites named like cards hold the digit layout initProcit reads.
        if (spriteName.Contains("card"))
        {
            initProcit();
        }
    }
    public void Show(string cardname)
    {
        gameObject.SetActive(true);
        // The name goes on a copy of the shown sprite, so the asset that other Images share keeps
        // its name.
        Sprite shown = gameObject.GetComponent<Image>().sprite;
        gameObject.GetComponent<Image>().sprite = Sprite.Create(shown.texture, shown.rect, new Vector2(0.5f, 0.5f));
        gameObject.GetComponent<Image>().sprite.name = cardname;
        gameObject.GetComponent<Image>().CrossFadeAlpha(1, 0f, false);
        isShoot = true;
        timer = 0; //初始化一次就行了
    }
    private void initProcit()
    {
        string spriteName = this.gameObject.GetComponent<Image>().sprite.name;
        // Digits at positions 7 and 9 minus '0' (48); each value must be a single digit.
        int  harm = spriteName[7] - 48;
        int hp = spriteName[9] - 48;
        hplabel.text =  hp + "";
        harmlabel.text = harm + "";
    }

}
