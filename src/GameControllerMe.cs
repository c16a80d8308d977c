using System;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
/// <summary>
/// Controls whose turn it is. The instance is set in Awake so other scripts can read it from their
/// Start.
/// </summary>
public class GameControllerMe : MonoBehaviour
{
    private string CurrentHeroName = "hero1";

    public float eyeTime = 60f;
    private float timer;
    public static GameControllerMe _instatic;

    public enum GameState
    {
        CardGenerating,
        PlayCard,
        End,
    }

    public event OnNewRoundEvent onNewRound;

    public delegate void OnNewRoundEvent(string heroName);

    public GameState gameState;

    /// <summary>
    /// Ends the current turn. It resets the timer and the rope, switches between "hero1" and "hero2"
    /// and counts the round. onNewRound is invoked directly, and invoking an event with no
    /// subscribers throws.
    /// </summary>
    public void TransFromPlay()
    {
        timer = 0;
        wichpopImage.GetComponent<RectTransform>().sizeDelta = new Vector2(wichpopwidth, wichpopImage.GetComponent<RectTransform>().sizeDelta.y);
        if (CurrentHeroName == "hero1")
        {
            CurrentHeroName = "hero2";
        }
        else
        {
            CurrentHeroName = "hero1";
        }

        roundIndex++;

        onNewRound(CurrentHeroName);

    }

    GameObject wichpopImage;  //出牌线

    float wichpopwidth;
    // Start is called before the first frame update
    void Awake()
    {
        _instatic = this;
    }
    void Start()
    {
        //出牌线
        wichpopImage = GameObject.Find("ito");

        //获取出牌线的长度
        wichpopwidth = wichpopImage.GetComponent<RectTransform>().sizeDelta.x;
        print("绳子的长度是:" + wichpopwidth);

        // Hides the rope bar at once, because a duration of 0 applies the alpha instantly.
        wichpopImage.GetComponent<Image>().CrossFadeAlpha(0f, 0f, false);
        meHero = GameObject.Find("HeroStart");

        endTouch = GameObject.Find("Endbutton");
    }

    // Update is called once per frame
    
    public int roundIndex;//第几回合
    private GameObject meHero;


    void Update()
    {
        if (gameState == GameState.PlayCard)
        {
            wichpopImage.GetComponent<Image>().CrossFadeAlpha(1f, 0f, false);
            timer += Time.deltaTime;

            // A turn lasts eyeTime seconds, 60 by default.
            if (timer >= eyeTime)
            {
                TransFromPlay();
            }
            else if (eyeTime - timer <= 15)
            {
                // The rope only shrinks in the last 15 seconds, with width = remaining / 15 × full
                // width. For example, a 60 s turn at timer 52.5 leaves 7.5 / 15, which is half
                // width. Height is kept.
                float ys = wichpopImage.GetComponent<RectTransform>().sizeDelta.y;
                wichpopImage.GetComponent<RectTransform>().sizeDelta = new Vector2((eyeTime - timer) / 15.0f * wichpopwidth, ys);
            }
        }
    }

    public bool isWich;
    private GameObject endTouch;
    
}
