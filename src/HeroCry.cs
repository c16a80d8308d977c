using UnityEngine;
using UnityEngine.UI;

public class HeroCry : MonoBehaviour
{
    private Text label;

    public int userNumber = 2;
    public int TotalNumber = 5;
    // Start is called before the first frame update
    void Awake()
    {
        label = GetComponent<Text>();
    }
    /// <summary>
    /// Shows "used/total". The defaults 2 and 5 give "2/5". The label is fetched in Awake so this
    /// works before Start.
    /// </summary>
    public void UpdateShow()
    {
        label.text = userNumber + "/" + TotalNumber;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
