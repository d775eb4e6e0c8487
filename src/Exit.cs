/*
 * Quit button handler: logs, then asks the application to close.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{

    public void toQuit()
    {
        Debug.Log("app quit");
        Application.Quit();
    }

}
