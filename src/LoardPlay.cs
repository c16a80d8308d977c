using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoardPlay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Loads "GameUgui" about 1 s after updates begin. A new coroutine is started every frame
        // until then.
        StartCoroutine(Loard());
    }
    IEnumerator Loard()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("GameUgui");
    }
}
