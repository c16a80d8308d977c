/*
 * Shows two hero portraits: the first from the sprite named by NameGet.namehero, the second chosen
 * at random from the numbered hero sprites under Resources. Each frame starts a coroutine that
 * sets the "guiwei" animator trigger after three seconds, and hideblackhero destroys the heroAt1
 * and heroAt2 objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
public class PlayName : MonoBehaviour {
	public string name;
	public string name2;
	private Image render;
	private Image hero2;

	public GameObject gameparent;
	Animator anim;
	Sprite spriteC;
	// Use this for initialization
	void Start () {
		name = NameGet.namehero;
		render = GameObject.Find ("hero1").GetComponent<Image> ();
		hero2 = GameObject.Find ("hero2").GetComponent<Image> ();
		Sprite sprite = Resources.Load<Sprite>(name);
		render.sprite = sprite;

		// Integer Random.Range excludes its upper bound, so num runs from 1 to 8; for example, 3
		// loads "hero3".
		int num = Random.Range (1, 9);

		spriteC = Resources.Load<Sprite>(string.Format("hero"+num));

		hero2.sprite = spriteC;
		// name2 holds the randomly chosen sprite's asset name.
		name2 = hero2.sprite.name;
		print ("name2:" + name2);
	}
	
	// Update is called once per frame
	void Update () {
	StartCoroutine (guiweiPlay ());	
	}
	IEnumerator guiweiPlay()
	{
		yield return new WaitForSeconds (3);
		anim = gameObject.GetComponent<Animator> ();
		anim.SetTrigger ("guiwei");
	}
	public  void hideblackhero()
	{
		 GameObject blackhero = GameObject.Find ("heroAt1");
		 GameObject blackhero2 = GameObject.Find ("heroAt2");

		Destroy (blackhero);
		Destroy (blackhero2);
	}
}
