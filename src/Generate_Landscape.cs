/*
 * At start, spawns nbOfBloc randomly chosen prefabs at random x and z within the bounds and at
 * height y, gives each a random rotation and scale, and parents them under folder.
 */
using UnityEngine;

public class Generate_Landscape : MonoBehaviour {

    public GameObject[] blocs;
    public float posX;
    public float negX;
    public float posZ;
    public float negZ;
    public int nbOfBloc;
    public float y;
    public float sizeMax;

    public Transform folder;

	// Use this for initialization
	void Start () {

        for (int i = 0; i < nbOfBloc; i++)
        {
            // The int Range overloads exclude the upper bound, so any blocs index can be picked
            // and angles are whole degrees from 0 to 179.
            GameObject bloc = (GameObject)Instantiate(blocs[Random.Range(0, blocs.Length)], new Vector3(Random.Range(negX, posX), y, Random.Range(negZ, posZ)), Quaternion.Euler(Random.Range(0, 180), Random.Range(0, 180), Random.Range(0, 180)));

            bloc.transform.localScale = new Vector3(Random.Range(1, sizeMax), Random.Range(1, sizeMax), Random.Range(1, sizeMax));

            bloc.transform.parent = folder;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
