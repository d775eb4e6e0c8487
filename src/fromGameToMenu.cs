/*
 * Returns from a game to the main menu. It stops the player's moveTo motion and snaps the player
 * back to a fixed pose. It swaps the pause panel for the main menu and resets the board through
 * BoardInitialisation.
 */
using UnityEngine;

public class fromGameToMenu : MonoBehaviour
{
    public GameObject player;
    public GameObject mainMenu;
    public GameObject thePause;

    public void goToMainMenu()
    {
        // Disabled first so moveTo.Update cannot move the player back toward its target after the
        // snap.
        player.GetComponent<moveTo>().enabled = false;
        player.transform.position = new Vector3(-21.5f, 22.18f, 38.4f);
        player.transform.rotation = Quaternion.Euler(15.122f, 124.007f, -0.867f);
        // Re-arms moveTo's one-time rotation for the next time it is enabled.
        player.GetComponent<moveTo>().setOnce();


        //disables the pause menu and enables the main menu
        thePause.SetActive(false);
        mainMenu.SetActive(true);

        // The board is reset in this order: color 2, invalid count, moves regenerated from the
        // board, then a new board.
        GameObject boardG = GameObject.FindWithTag("BoardTag");
        boardG.GetComponent<BoardInitialisation>().setColor(2);
        boardG.GetComponent<BoardInitialisation>().setInvalidCount();
        boardG.GetComponent<BoardInitialisation>().genPossibleMoves(boardG);
        boardG.GetComponent<BoardInitialisation>().newBoard();
    }

}
