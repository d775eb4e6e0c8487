/*
 * Menu button handler that hides the active object named "Main menu" and shows the selection
 * panel.
 */
using UnityEngine;

public class NewNextScreen : MonoBehaviour
{
    public GameObject selectComp;
   
    public void changeToNewGame()
    {

        GameObject mainmenu = GameObject.Find("Main menu");
        mainmenu.SetActive(false);

      

        selectComp.SetActive(true);
    }
}
