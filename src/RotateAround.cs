using UnityEngine;

public class RotateAround : MonoBehaviour {

    public Transform target;
    public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Orbits the target around the world up axis while always facing it.
        transform.RotateAround(target.position, Vector3.up, speed * Time.deltaTime);
        transform.LookAt(target);
	}

    public void BtnMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
