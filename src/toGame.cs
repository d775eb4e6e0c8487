/*
 * Start button handler: hides the selection panel, removes the blur and enables the player's move
 * toward the board. It then has BoardInitialisation generate possible moves and set cell colors.
 */
using UnityEngine;

public class toGame : MonoBehaviour
{
    public GameObject selectComp;
    public GameObject camera;


    public void toBoard()
    {
        selectComp.SetActive(false);
        //disables blur effect
        this.camera.GetComponent
            <UnityStandardAssets.CinematicEffects.DepthOfField>().enabled = false;

        // Find only returns active objects, so "Player" must be active here.
        GameObject player = GameObject.Find("Player");
        player.GetComponent<moveTo>().enabled = true;

        GameObject boardG = GameObject.FindWithTag("BoardTag");
        boardG.GetComponent<BoardInitialisation>().genPossibleMoves(boardG);

        boardG.GetComponent<BoardInitialisation>().setCellColor(boardG);
    }


}
