/*
 * Shows a paged tutorial panel. Start builds three text pages, BtnNextTuto advances the page, and
 * Update writes the current page and wraps after the third. Opening or closing the panel pauses or
 * resumes game time.
 */
using UnityEngine;
using UnityEngine.UI;

public class tuto : MonoBehaviour
{
    string tuto01;
    string tuto02;
    string tuto03;
    public Text txtTuto;
    int idTuto;
    public GameObject panelTuto;
    
    // Use this for initialization
    void Start()
    {
        panelTuto.SetActive(false);

        tuto01 = "<b>Deplacement</b>" + "\n" + "\n" + "Hey Petit tetard, tu peux te deplacer en utilisant les fleches de ton clavier." + "\n" + "Vas-y explore ce monde sous marin.";
        tuto02 = "<b>Evolution</b>" + "\n" + "\n" + "Pour evoluer, tu dois manger du plancton." +"\n" + "Attention, certains sont empoisonnes, ils sont rouges.";
        tuto03 = "<b>Les mines</b>" + "\n" + "\n" + "Les hommes ont mis en place des mines" + "\n" + "si tu t'expose à ses rayons tu seras capture";
    }
    // Update is called once per frame
    void Update()
    {
        if (idTuto == 0)
        {
            txtTuto.text = tuto01;
        }
        if( idTuto == 1)
        {
            txtTuto.text = tuto02;
        }
        if( idTuto ==2)
        {
            txtTuto.text = tuto03;
        }
        // The wrap runs after the text is written, so the first page appears again on the next
        // frame.
        if(idTuto > 2)
        {
            idTuto = 0;
        }
   }

    public void BtnNextTuto()
    {
        idTuto++;
    }

    public void OpenTuto()
    {
        panelTuto.SetActive(true);
        // Update keeps running when timeScale is 0, so page changes still show while the game is
        // paused.
        Time.timeScale = 0;
    }

    public void CloseTuto()
    {
        panelTuto.SetActive(false);
        Time.timeScale = 1;
    }
}
