/*
 * Sends a projectile at a mine whenever DestroyMine is called, which MineBehaviour does through
 * SendMessage each frame while it is near a hybrid player. The missile field persists between
 * calls, so the first call spawns the projectile and later calls steer it.
 */
using UnityEngine;

public class DetectAndKillMine : MonoBehaviour {

    public GameObject target;
    public bool killMine;
    public GameObject onde;
    private GameObject missile;
    private float distToKill;
    public float elevation;

    void DestroyMine(GameObject cible)
    {
        target = cible;
        if (target != null)
        {
            if (missile == null)
            {
                for (int i = 0; i < 1; i++)
                {
                    missile = (GameObject)Instantiate(onde, transform.position + new Vector3(0, elevation, 0), Quaternion.identity);
                }
            }
            else
            {
                missile.transform.LookAt(target.transform);
                missile.GetComponent<Rigidbody>().useGravity = false;
                missile.GetComponent<Rigidbody>().freezeRotation = false;
                missile.transform.Translate(Vector3.forward * 20 * Time.deltaTime);

                // A squared distance under 5 means closer than about 2.24 units; both objects are
                // then destroyed, so a later call spawns a fresh projectile.
                distToKill = Vector3.SqrMagnitude(missile.transform.position - target.transform.position);

                if (distToKill < 5)
                {
                    Destroy(target);
                    Destroy(missile);
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
