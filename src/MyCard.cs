/*
 * Deals cards into a horizontal hand. Each draw instantiates cardPreFab at fromCard, parents it
 * here, sizes it 260×320 and tweens it to card01 plus one xOffset for each card already held.
 * Removals destroy a card, and UpdateShow re-tweens the rest into slots 0, 1, 2 and so on. xOffset
 * is set in Start, so draws need Start to have run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class MyCard : MonoBehaviour
{
    public GameObject cardPreFab;
    public Transform card01;
    public Transform card02;
    public Transform fromCard;
    private float xOffset;
    public List<GameObject> cards = new List<GameObject>();
    public string cadrName;
    private int tagcount =1;
    GameObject attack;
    GameObject life;
    GameObject cardplus;
    Vector3 toPosition;
    float xffujia;
    public void GetCard()
    {
        GameObject addCard = Instantiate(cardPreFab, fromCard.transform.position, Quaternion.identity);
        addCard.transform.parent = this.gameObject.transform;
        addCard.GetComponent<Image>().sprite.name = cadrName;
        addCard.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 320);
        // For example, card01 at x 100 and card02 at x 180 give an xOffset of 80, so with two
        // cards held the new one goes to x 260.
        Vector3 toPosition = card01.position + new Vector3(xOffset, 0) * cards.Count;
        iTween.MoveTo(addCard, toPosition, 2f);
        cards.Add(addCard);
    }
    bool invokes;
    float timer;
    public void invokesp()
    {
        invokes = true;
        // GetCard repeats every 0.1 s from 0.2 s on, until Update cancels all invokes on this
        // component once timer reaches 0.6 s. That deals about four or five cards, depending on
        // frame timing.
        InvokeRepeating("GetCard", 0.2f, 0.1f);
    }
    public void GetCardFour()
    {
        int suzi = cards.Count;

        // Below ten cards one card is dealt now, and below nine a second follows after 0.2 s. From
        // 8 cards the hand reaches 10; from 9 it reaches 10 with a single card.
        if (suzi < 10)
        {
            GameObject addCard = Instantiate(cardPreFab, fromCard.transform.position, Quaternion.identity);
            addCard.transform.parent = this.gameObject.transform;
            addCard.GetComponent<Image>().sprite.name = cadrName;
            addCard.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 320);
            toPosition = card01.position + new Vector3(xOffset, 0) * cards.Count;
            iTween.MoveTo(addCard, toPosition, 2f);
            cards.Add(addCard);
            if (suzi < 9)
            {
                StartCoroutine(initCard());
            }
        }
        if (suzi >= 10)
        {
            print("手牌到达上限");
        }


    }


    GameObject drops;
    IEnumerator initCard()
    {
        yield return new WaitForSeconds(0.2f);

        GameObject gocard = Instantiate(cardPreFab, fromCard.transform.position, Quaternion.identity);
        gocard.transform.parent = this.gameObject.transform;

        gocard.GetComponent<Image>().sprite.name = cadrName;
        gocard.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 320);
        Vector3 toPositions = card01.position + new Vector3(xOffset, 0) * cards.Count;
        iTween.MoveTo(gocard, toPositions, 2f);
        cards.Add(gocard);

    }

    public void LostCard()
    {
        // The int overload excludes cards.Count, so the index is valid whenever the hand is not
        // empty.
        int index = Random.Range(0, cards.Count);
        Destroy(cards[index], 1);
        cards.RemoveAt(index);
        UpdateShow();
    }

    //移除牌
    public void RemoveCard(GameObject card)
    {
        Destroy(card);
        // The card leaves the list at once, so UpdateShow closes the gap before Destroy takes
        // effect.
        cards.Remove(card);
        UpdateShow();
    }
    //更新显示
    public void UpdateShow()
    {
        for (int i = 0; i < cards.Count; i++)
        {
            Vector3 toPosition = card01.position + new Vector3(xOffset, 0) * i;
            iTween.MoveTo(cards[i], toPosition, 1f);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        xOffset = card02.position.x - card01.position.x;

        drops = GameObject.FindWithTag("mymost");
       


    }

    // Update is called once per frame
    void Update()
    {
        if (invokes)
        {
            timer += Time.deltaTime;
            if (timer >= 0.6f)
            {
                CancelInvoke();
            }
        }
    }

}
