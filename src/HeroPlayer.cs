/*
 * Mirrors hpstr into the hpt label every frame. At zero or below it shows the defeat panel and its
 * text, and one second later it fades them out and shows iMageMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroPlayer : MonoBehaviour
{
    public Text hpt;
    public GameObject Winlowmeg;
    public Text Lowte;

    public GameObject iMageMessage;
    public int hpstr = 30;
    // Start is called before the first frame update
    void Start()
    {
        Winlowmeg.SetActive(false);
        iMageMessage.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        hpt.text = hpstr.ToString();
        int nowHp = Int32.Parse(hpt.text);
        if (nowHp <= 0)
        {
            Winlowmeg.SetActive(true);
            Lowte.text = "是我输了";
            // Update keeps running, so a new ConResult starts on every frame the value stays at or
            // below zero.
            StartCoroutine(ConResult());
        }
    }

    private IEnumerator ConResult()
    {
        yield return new WaitForSeconds(1);
        Winlowmeg.GetComponent<Image>().CrossFadeAlpha(0f, 0f,false);
        Lowte.GetComponent<Text>().CrossFadeAlpha(0f, 0f,false);
        iMageMessage.SetActive(true);
    }
}
