// Stand-in for the Unity engine: scene loading by build index.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex { get; internal set; }
}

public static class SceneManager
{
    // Takes effect at the end of the frame.
    public static void LoadScene(int sceneBuildIndex) => Host.next = sceneBuildIndex;

    public static Scene GetActiveScene() => new Scene { buildIndex = Host.scene };
}
