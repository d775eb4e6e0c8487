using UnityEngine;

public class enterMiniMenu : MonoBehaviour
{
    public GameObject gamePause;
    public GameObject camera;

    // Update is called once per frame
    void Update()
    {
        // GetKey is true every frame Q is held, so these run repeatedly until release.
        if (Input.GetKey(KeyCode.Q))
        {
            gamePause.SetActive(true);
            //blurs the screen
            this.camera.GetComponent
                <UnityStandardAssets.CinematicEffects.DepthOfField>().enabled = true;
        }

    }
}
