/*
 * Button handler that hides the assigned no-moves panel.
 */
using UnityEngine;

public class okNoMoves : MonoBehaviour
{
    public GameObject removeScreen;
    
    public void removeTheScreen()
    {
        removeScreen.SetActive(false);
    }
}
