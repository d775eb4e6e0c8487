/*
 * Resume button handler: hides the pause panel and turns off the camera's depth-of-field blur that
 * enterMiniMenu turns on.
 */
using UnityEngine;

public class Resume : MonoBehaviour
{
    public GameObject gamePause;
    public GameObject camera;

    
    public void resumeGame()
    {
        gamePause.SetActive(false);
        //disables blur effect
        this.camera.GetComponent
                <UnityStandardAssets.CinematicEffects.DepthOfField>().enabled = false;
    }
}
