/*
 * Caches four hero Images by scene name in Start. Update starts a new coroutine every frame, and
 * each waits 3.2 seconds and then copies hero1's sprite onto heroAt1, so the copy repeats every
 * frame after the first 3.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Charctor : MonoBehaviour
{
    private Image hero1, hero2, hero1main, hero2main;

    // Start is called before the first frame update
    void Start()
    {
        hero1 = GameObject.Find("hero1").GetComponent<Image>();
        hero2 = GameObject.Find("hero2").GetComponent<Image>();
        hero1main = GameObject.Find("heroAt1").GetComponent<Image>();
        hero2main = GameObject.Find("heroAt2").GetComponent<Image>();

    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(heroPlay());

    }
    IEnumerator heroPlay()
    {
        yield return new WaitForSeconds(3.2f);
        hero1main.sprite = hero1.sprite;

    }
}
