using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the end-of-game buttons: show the play button, toggle the player object, quit, or reload
/// the scene.
/// </summary>
public class buttonend : MonoBehaviour
{
    public GameObject actplay;
    public GameObject PlayerCon;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public  void activebutton()
    {
        actplay.SetActive(true);
    }
    public void PlayerGame()
    {
        PlayerCon.SetActive(false);
    }
    public void PlayerGameTrue()
    {
        PlayerCon.SetActive(true);
    }
    //退出游戏
    public void QuitGame()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
    //继续游戏
    public void GameConitue()
    {
        // Restarting reloads the whole "GameUgui" scene, so all scene state resets.
        SceneManager.LoadScene("GameUgui");
    }
}
