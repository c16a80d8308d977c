using UnityEngine;

public class lifecon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
    public void setDepthA(int depth)
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
}
