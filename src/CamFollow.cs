/*
 * Puts the camera at the target's x plus distance.x every frame and keeps its own y and z; Life
 * negates distance.x to move the camera to the other side.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour
{
 
    public Transform target;
    public Vector3 distance;
    public Vector3 destination;

    private Move movePlayer;
    

    // Use this for initialization
    void Start()
    {
        movePlayer = target.GetComponent<Move>();
    }

    // Update is called once per frame
    void Update()
    {

        destination = new Vector3(target.position.x + distance.x, transform.position.y, transform.position.z);
        transform.position = Vector3.Lerp(new Vector3(target.position.x + distance.x, transform.position.y, transform.position.z), destination, 0.3f * Time.deltaTime);
    } 
}
