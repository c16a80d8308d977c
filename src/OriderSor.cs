using System.Collections.Generic;
using UnityEngine;

public class OriderSor : MonoBehaviour
{
    List<GameObject> cards = new List<GameObject>();
    public Canvas can;
    GameObject cardgame;

    public int order;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
