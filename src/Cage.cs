/*
 * Keeps its child pieces weightless until the player enters its trigger, then plays an explosion
 * sound, drops and flings the pieces, frees the bonus object and destroys the cage.
 */
using UnityEngine;

public class Cage : MonoBehaviour
{
 
    private Rigidbody[] rb;
    public AudioSource sfx_explosion;
    public GameObject objBonus;
    
    // Use this for initialization
    void Start()
    {
        // The last child is left out, so only the first childCount - 1 children count as pieces,
        // and each of them needs a Rigidbody.
        rb = new Rigidbody[transform.childCount - 1];

        for(int i = 0; i < rb.Length; i++)
        {
            rb[i] = transform.GetChild(i).GetComponent<Rigidbody>();
            rb[i].useGravity = false;
             
        }
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Player" )
        {
            sfx_explosion.Play();
            Explose();
        }
    }

    public void Explose()
    {
        for (int i = 0; i < rb.Length; i++)
        {
            rb[i].useGravity = true;
            // The integer overload gives a whole number from 250 to 499, which is used for both
            // the push and all three torque axes.
            float force = Random.Range(250, 500);
            rb[i].AddExplosionForce(force, transform.position, 1);
            rb[i].AddRelativeTorque(new Vector3(force, force, force), ForceMode.Force);
            objBonus.transform.parent = null;
            Destroy(this.gameObject);
        }
    }
}
