/*
 * Tracks life and evolution as 0–1 values shown on two UI bars, and turns pickups, mine waves and
 * mine hits into healing, damage, evolution or capture. A capture spawns one cage, which is held
 * beside the player and opens the game-over panel after 2 seconds; Move reads the same cCage field
 * to pull the player down. ManageEvolution swaps the player's first child model. Taking the
 * parabol forces the hybrid stage, flips the camera and opens the end trigger, which loads scene
 * 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Life : MonoBehaviour
{

    public Image imgLife;
    public Image imgEvo;
    public float currentLife;
    public float currentEvo;

    public int idEvo;

    public int idcage; 
    public GameObject cage; //modele de la cage
    public GameObject cCage; //la variable que l'on instantie avec le modele

    private float timeToGameOver;
    public GameObject panelGameOver;
    public Text txtExplain;
    public AudioSource sfxExplosion;
    public AudioSource sfxGetLife;
    private float sfxTime;


    public GameObject poisson;
    public GameObject hybrid;
    public GameObject parabolHybrid;
    public int getParabol;
    
    public GameObject[]blocDebutJeu;
    public GameObject fin;
    public GameObject indicFin;
    
    // Use this for initialization
    void Start()
    {
        fin.SetActive(false);
        currentLife = 1;
        panelGameOver.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The bars take the values before the clamps below run; Image.fillAmount limits itself to
        // 0–1.
        imgLife.fillAmount = currentLife;
        imgEvo.fillAmount = currentEvo;

        if (currentLife <= 0)
        {
            currentLife = 0;
            panelGameOver.SetActive(true);
            txtExplain.text = "Tu es mort !";
        }
        if (currentLife >= 1)
        {
            currentLife = 1;
        }

        if (cCage != null)
        {
            
            // The cage is pinned 2 units to the player's +x every frame, and timeToGameOver is
            // never reset, so the game ends 2 seconds after capture.
            cCage.transform.position = transform.position + new Vector3(2, 0, 0);
            timeToGameOver += 1f * Time.deltaTime;

            if (timeToGameOver >= 2)
            {
                panelGameOver.SetActive(true);
                txtExplain.text = "Tu as ete capture !";
            }

        }

        if (sfxGetLife.isPlaying == true)
        {
            sfxTime += 1f * Time.deltaTime;

            if (sfxTime >= 1)
            {
                sfxGetLife.Stop();
                sfxTime = 0;
            }
        }

        // The parabol part of the hybrid shows only after the parabol is collected; parabolHybrid
        // is assigned in ManageEvolution case 2.
        if (getParabol == 0)
        {
            if (parabolHybrid != null)
            {
                parabolHybrid.SetActive(false);
            }
        }
        else
        {
            if (parabolHybrid != null)
            {
                parabolHybrid.SetActive(true);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // For example, a Good pickup at life 0.9 gives 1.2, which the next Update clamps to 1.
        // Pitch 1.5 marks healing and 0.5 marks damage.
        if (other.name.Contains("Good") == true)
        {
            GetLifeAndEvo();
            sfxGetLife.Play();
            sfxGetLife.pitch = 1.5f;
            Destroy(other.gameObject);
        }

        else if (other.name.Contains("Bad") == true)
        {
            GetDamage();
            sfxGetLife.Play();
            sfxGetLife.pitch = 0.5f;
            Destroy(other.gameObject);
        }

        // Waves capture only before the parabol is taken, and because idcage is never set back,
        // only one cage is ever made.
        if (other.name.Contains("Ondes") == true && getParabol == 0)
        {
            if (idcage == 0)
            {
                sfxExplosion.Play();

                cCage = (GameObject)Instantiate(cage, transform.position, Quaternion.identity);
                idcage = 1;
            }
        }

        // Setting idEvo to 2 first jumps straight to the hybrid model from any stage.
        if (other.name.Contains("Parabol") == true)
        {
            idEvo = 2;
            //evolution poisson ronflant
            ManageEvolution();
            currentLife = 1;

            if (parabolHybrid != null)
            {
                parabolHybrid.SetActive(true);
            }

            getParabol = 1;

            Camera.main.GetComponent<CamFollow>().distance.x *= -1;
            
            fin.SetActive(true);
            indicFin.SetActive(true);

            for (int i = 0; i < blocDebutJeu.Length; i++)
            {
                Destroy(blocDebutJeu[i]);
            }
            Destroy(other.gameObject);
        }

        if(other.name == "Fin")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.name.Contains("Mine") == true)
        {
            if (idcage == 0)
            {
                sfxExplosion.Play();

                cCage = (GameObject)Instantiate(cage, transform.position, Quaternion.identity);
                idcage = 1;
            }
        }
    }

    public void GetLifeAndEvo()
    {
        currentLife += 0.3f;
        // Each Good pickup adds 0.15, so the seventh (about 1.05) reaches 1, moves to the next
        // stage and empties the bar.
        currentEvo += 0.15f;

        if (currentEvo >= 1)
        {
            idEvo++;
            ManageEvolution();
            currentEvo = 0;
        }
    }

    public void GetDamage()
    {
        currentLife -= 0.15f;
    }

    public void ManageEvolution()
    {
        // Values above 2 match no case and change nothing. Destroy takes effect at the end of the
        // frame, so the old and new models coexist until then.
        switch (idEvo)
        {
            case 0: break;

            case 1: Destroy(transform.GetChild(0).gameObject);
                GameObject poissonClone = (GameObject)Instantiate(poisson, transform.position, transform.rotation);
                poissonClone.transform.parent = transform;
                break;

            case 2:
                Destroy(transform.GetChild(0).gameObject);
                GameObject hybridClone = (GameObject)Instantiate(hybrid, transform.position, transform.rotation);
                hybridClone.transform.parent = transform;
                parabolHybrid = hybridClone.transform.GetChild(2).gameObject;
                break;
    }
}

}
