// Stand-in for the Unity engine: SceneManager (a load by index takes effect at the end of the current frame).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Host.RequestScene(sceneBuildIndex);
        }
    }
}
