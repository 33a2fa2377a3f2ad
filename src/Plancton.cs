/*
 * Switches between two target colors every delai seconds and eases the current color toward the
 * active target each frame, writing it to _EmisColor on this renderer's own material instance.
 */
using UnityEngine;

public class Plancton : MonoBehaviour
{

    public Color colo1;
    public Color colo2;
    public Color currentColo;
    public int indice;
    float tps;
    public float delai;
    public float speedLerpColor;
    public Material mat;

    // Use this for initialization
    void Start()
    {
        mat = GetComponent<MeshRenderer>().material;
        currentColo.a = 1;
    }

    // Update is called once per frame
    void Update()
    {
        tps += 1f * Time.deltaTime;
        if (tps >= delai)
        {
            indice++;
            tps = 0;
        }

        if (indice > 1)
            indice = 0;

        // Lerping by speedLerpColor * deltaTime closes a fixed fraction of the remaining gap each
        // frame, so the color approaches the target without landing on it exactly.
        if (indice == 0)
            currentColo = Color.Lerp(currentColo, colo1, speedLerpColor * Time.deltaTime);

        if (indice == 1)
            currentColo = Color.Lerp(currentColo, colo2, speedLerpColor * Time.deltaTime);

        mat.SetColor("_EmisColor", currentColo);

    }
}
