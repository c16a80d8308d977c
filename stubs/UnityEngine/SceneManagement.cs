// Stand-in for Unity's SceneManager: the load happens at the end of the frame, through the
// scene builder that the player registered under that name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
