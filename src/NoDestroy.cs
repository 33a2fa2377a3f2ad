using UnityEngine;

public class NoDestroy : MonoBehaviour
{
    static NoDestroy instance;

    // Use this for initialization
    void Start()
    {
        // This object carries over from scene to scene; a fresh load of its scene destroys the
        // new copy, so only the first one is kept.
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
