using UnityEngine;

public class ScrollNormalSable : MonoBehaviour {

    Material mat;
    Vector2 valueNM;
    public Vector2 speed;

	// Use this for initialization
	void Start () {

        // Uses sharedMaterial, so every renderer on this material scrolls, and the change stays in
        // the material asset.
        mat = GetComponent<MeshRenderer>().sharedMaterial;
	}
	
	// Update is called once per frame
	void Update () {

        valueNM += speed * Time.deltaTime;
        // The offset keeps growing with no limit; the texture's wrapping makes it repeat.
        mat.SetTextureOffset("_DetailAlbedoMap", valueNM);
	}
}
