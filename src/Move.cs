/*
 * Drives the player. Update reads the two input axes, tilts the body around z and turns it to face
 * the direction of travel. FixedUpdate moves it, keeps it inside fixed bounds and runs the swim
 * sound. While Life holds a cage, FixedUpdate also pushes the player downward.
 */
using UnityEngine;

public class Move : MonoBehaviour {
    float x;
    float y;
    public float z;
    public float speedRot;
    public float speedForward;
    public Vector3 minRot;
    public Vector3 maxRot;
    public Vector3 currentRot;
    Rigidbody rb;
    Life life; 
    public AudioSource sfxMove;

    // Use this for initialization
    void Start ()
    {
        rb = GetComponent<Rigidbody>();
        life = GetComponent<Life>();
	}
    
    // GetInputs
    public void Inputs()
    {
        x = Input.GetAxis("Horizontal");
        y = Input.GetAxis("Vertical");
    }

    // Orient the pivot of the player
    public void OrientPlayer()
    {
        // Vertical input builds up a z angle, which is kept within minRot.z to maxRot.z.
        z += y * speedRot * Time.deltaTime;
        z = Mathf.Clamp(z, minRot.z, maxRot.z);
        currentRot = new Vector3(rb.transform.eulerAngles.x, rb.transform.eulerAngles.y, z);
        rb.transform.eulerAngles = currentRot;
    }

    // Turn the player in the move direction
    public void FlipPlayer()
    {
        if (x < 0)
        {
            rb.transform.eulerAngles = new Vector3(rb.transform.eulerAngles.x, 180, rb.transform.eulerAngles.z);
        }
        if (x > 0)
        {
            rb.transform.eulerAngles = new Vector3(rb.transform.eulerAngles.x, 0, rb.transform.eulerAngles.z);
        }
    }

    // Move
    public void MovePlayer()
    {
        //avancer/reculer
        rb.velocity = Vector3.zero;
        // Velocity is zeroed just before this, so each physics step sets the speed anew instead of
        // adding to it. When x < 0 the body faces yaw 180, and left times a negative x is local
        // right; for example, x = -1 gives (speedForward * dt, 0, 0) locally, which points toward
        // world -x.
        if (x > 0)
        {
            rb.AddRelativeForce(Vector3.right * speedForward * x * Time.deltaTime, ForceMode.VelocityChange);
        }
        if (x < 0)
        {
            rb.AddRelativeForce(Vector3.left * speedForward * x * Time.deltaTime, ForceMode.VelocityChange);
        }

        // The player is kept between x -9 and 166 and no higher than y 6.
        if (rb.transform.position.x <= -9)
        {
            rb.transform.position = new Vector3(-9, rb.transform.position.y, rb.transform.position.z);
        }

        if (rb.transform.position.x >= 166)
        {
            rb.transform.position = new Vector3(166, rb.transform.position.y, rb.transform.position.z);
        }

        if (rb.transform.position.y >= 6)
        {
            rb.transform.position = new Vector3(rb.transform.position.x, 6, rb.transform.position.z);
        }

        if (x != 0)
        {
            if (!sfxMove.isPlaying)
            {
                sfxMove.Play();
            }
        }
        else
        {
            sfxMove.Stop();
        }
        
    }

	// Update is called once per frame
	void Update ()
    {
        Inputs();
        OrientPlayer();
        FlipPlayer();
	}
    
    void FixedUpdate()
    {
        MovePlayer();

        // Inside FixedUpdate, Time.deltaTime equals the fixed timestep, so the downward push is
        // the same velocity change on every physics step.
        if (life.cCage != null)
        {
            rb.AddRelativeForce(Vector3.up * -speedForward * Time.deltaTime, ForceMode.VelocityChange);
        }
    }
}
