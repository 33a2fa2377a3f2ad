/*
 * Moves a mine up and down around its start height and spins it. On a 6-second cycle it emits
 * waves and plays its sound for 3 seconds, then stays silent for 3. Each frame it also checks the
 * player's distance and, if the player wears the hybrid model, asks the player through SendMessage
 * to destroy this mine.
 */
using UnityEngine;

public class MineBehaviour : MonoBehaviour
{
    Vector3 up;
    Vector3 down;
    public float elevation;
    public float speed;
    int indice;

    public GameObject ondes;
    public float tps;
    public float tps2;
    public float delay;
    public float distance;
    public float speedRotate;

    public AudioSource audioS;
    public float distToPlayer;
    Transform player;


    // Use this for initialization
    void Start()
    {
        // Only the y of up and down is used: the bounds are the start y plus and minus elevation.
        up.y = transform.position.y + elevation;
        down.y = transform.position.y - elevation;
        player = GameObject.Find("Player").transform;
    }

    public void Movement()
    {
        if (indice == 0)
        {
            transform.position -= new Vector3(0, speed, 0) * Time.deltaTime;
        }
        if (indice == 1)
        {
            transform.position += new Vector3(0, speed, 0) * Time.deltaTime;
        }
        if (transform.position.y <= down.y)
        {
            indice = 1;
        }
        if (transform.position.y >= up.y)
        {
            indice = 0;
        }
    }

    public void CreateOndes()
    {
        tps += 1f * Time.deltaTime;
       

        if (tps >= delay)
        {
            Instantiate(ondes, transform.position - new Vector3(0, distance, 0), Quaternion.identity);
            tps = 0;
        }
    }

    public void RotateMine()
    {
        transform.Rotate(Vector3.forward * speedRotate * Time.deltaTime);
    }
    // Update is called once per frame
    void Update()
    {
        Movement();
        RotateMine();

        tps2 += 1f * Time.deltaTime;

        // Cycle example: at tps2 2.9 waves still spawn every delay seconds; from 3 to 6 nothing
        // spawns and the sound is muted; at 6 tps2 returns to 0 and the sound restarts.
        if (tps2 < 3)
        {
            CreateOndes();
        }
        else if(tps2 >= 6)
        {
            tps2 = 0;

        }

        if (tps2 >= 3 && tps2 < 6)
        {
            audioS.Stop();
            audioS.volume = 0;
        }
        else
        {
            if (!audioS.isPlaying)
            {
                audioS.PlayOneShot(audioS.clip);
                audioS.volume = 1;
            }
        }

        distToPlayer = Vector3.SqrMagnitude(transform.position - player.position);

        // A squared distance under 100 means within 10 units.
        if (distToPlayer < 100)
        {
            if (player.GetChild(0).gameObject.name.Contains("hybride"))
                player.SendMessage("DestroyMine", gameObject, SendMessageOptions.DontRequireReceiver);
        }
       
    }
}
