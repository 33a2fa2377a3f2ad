using UnityEngine;

public class NoDestroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // This object carries over from scene to scene, and each fresh load of its scene adds
        // another copy.
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
