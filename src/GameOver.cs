using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BtnRetry()
    {
        // Reloads the current scene by build index, which resets all scene state.
        int Index = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        UnityEngine.SceneManagement.SceneManager.LoadScene(Index);
    }

    public void BtnMenu()
    {
        // Build index 0 is the menu scene, which Menu.BtnStart leaves for index 1.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
