/*
 * Builds a scrolling history of played cards. Pressing A, at most once per half second, spawns a
 * card at Incard and tweens it to Card01 with iTween. The list holds at most six cards and drops
 * the oldest to OutCard. The spacing yOffset is the world-space gap from Card01 to Card02 and is
 * re-read every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HistoryCard : MonoBehaviour
{
    public Transform Incard;
    public Transform OutCard;
    public Transform Card01;
    public Transform Card02;
    List<GameObject> cardlist = new List<GameObject>();
    public GameObject cardPrefab;

    private float yOffset;
    private Vector3 card01Pos;
    private Vector3 card02Pos;
    private float time;

    private Text label;
    // Start is called before the first frame update
    void Awake()
    {
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        card01Pos = Card01.GetComponent<RectTransform>().anchoredPosition3D;
        card02Pos = Card02.GetComponent<RectTransform>().anchoredPosition3D;
        yOffset = Card02.position.y - Card01.position.y;
        time += Time.deltaTime;
        // The time value is reset only by a press, so any press after a half-second pause is
        // accepted at once.
        if (time >= 0.5f)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                StartCoroutine(AddCard());
                time = 0;
            }
        }
    }
    public IEnumerator AddCard()
    {
        GameObject newCard = Instantiate(cardPrefab, Incard.position, Quaternion.identity);
        yield return new WaitForSeconds(0f);
        newCard.transform.position = Incard.position;
        // Assigning parent keeps the world position, so the card stays at Incard while it joins
        // Incard's parent.
        newCard.transform.parent = Incard.transform.parent;
        iTween.MoveTo(newCard, Card01.transform.position, 1);
        cardlist.Add(newCard);
        if (cardlist.Count > 6)
        {
            // When a seventh card arrives, the oldest slides to OutCard over one second and is
            // destroyed two seconds later.
            iTween.MoveTo(cardlist[0], OutCard.position, 1);
            Destroy(cardlist[0], 2);
            cardlist.RemoveAt(0);
        }
        // Every card except the newest is restacked from the new card's current y. Card m sits
        // (m+1) × yOffset away, so with yOffset 100, card 0 is at +100 and card 1 at +200.
        for (int m = 0; m < cardlist.Count - 1; m++)
        {
            float imagePos = newCard.GetComponent<RectTransform>().anchoredPosition3D.y;
            print("imagePos" + imagePos);
            GameObject card = cardlist[m];
            Vector3 pos = new Vector3(newCard.transform.parent.position.x, newCard.transform.position.y - (m + 1) * -yOffset, 0);
            cardlist[m].transform.position = pos;
            iTween.MoveTo(card, pos, 0.5f);
            print("位置是:" + cardlist[m].transform.position);
        }
    }
}
