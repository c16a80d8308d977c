/*
 * Releasing K spawns a copy of nowGengricCard at fromCard, parents it under this object, tweens it
 * to ToCard over one second with iTween, and then raises isTransForing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardInsitate : MonoBehaviour
{
    public Transform fromCard, ToCard;
    public GameObject nowGengricCard;
    public float transFortime = 5f;
    public float timmer;
    public bool isTransForing;
    private int TransForSpeed = 18;
    private GameObject card;

    void Update ()
    {
        if (Input.GetKeyUp(KeyCode.K))
        {
            RandGenericCard();
        }
    }

    public void RandGenericCard()
    {
        card=Instantiate(nowGengricCard,fromCard.position, Quaternion.identity);
        
        card.transform.parent = gameObject.transform;
        iTween.MoveTo(card, ToCard.position, 1);

        isTransForing = true;
    }
}
