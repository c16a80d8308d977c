using UnityEngine;

/// <summary>
/// Component with no behaviour yet; Start, Update and setDepthA are all empty.
/// </summary>
public class attack : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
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
