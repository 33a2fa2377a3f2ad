using UnityEngine;

public class intro : MonoBehaviour
{
 
    // Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BtnContinuer()
    {
        // Loads the scene at build index 2.
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
    }
}
