using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each clone that move makes carries its own copy of this component, and after a played turn the
/// surviving clone's copy is the one left on the board in play.
/// </summary>
public class BoardInitialisation : MonoBehaviour
{
    /// <summary>
    /// cell is the prefab that Start copies 64 times to make the grid.
    /// </summary>
    public GameObject cell, blackDisk, whiteDisk;
    /// <summary>
    /// Side whose disk move places and whose moves genPossibleMoves looks for; a real move switches
    /// it, and the search switches it at every level change.
    /// </summary>
    private int moveColor;
    private GameObject board;
    /// <summary>
    /// noMovesScreen is the panel that noMovesScreenOn turns on when a side has to pass or the game
    /// is over.
    /// </summary>
    public GameObject noMovesScreen, finishScreen;
    /// <summary>
    /// Label that noMovesScreenOn sets to the name of the side in moveColor.
    /// </summary>
    public Text tempText;

    /// <summary>
    /// initialColor is the colour restored after every search, so the computer plays side 1, while
    /// mainColor 2 moves first; computerMoveId holds the cell chosen by the last search,
    /// invalidCount counts passes in a row, initialDepth is the depth restored after each search,
    /// and aiHardness picks the scoring used in assignValue.
    /// </summary>
    private int initialColor = 1, mainColor = 2, computerMoveId = -6000, number = 0, invalidCount = 0, initialDepth = 2, aiHardness = 1;
    /// <summary>
    /// Filled by move with every probed cell where at least one run closes; genPossibleMoves
    /// rebuilds it, and the search and assignValue overwrite it, so it is only valid right after a
    /// rebuild.
    /// </summary>
    public HashSet<int> possibleMoves = new HashSet<int>();
    /// <summary>
    /// level is the tree depth of the node the search is on; depth is the level at which nodes are
    /// scored as leaves, and computerMove lowers it by one for each retry after an error.
    /// </summary>
    public int level = 0, depth = 4;
    /// <summary>
    /// ultimateCheck and leafChange steer computerMove's loop between expanding a node and
    /// returning to it; run keeps that loop going until nextParent picks a move.
    /// </summary>
    public bool ultimateCheck = false, leafChange = false, run = true;
   

    /// <summary>
    /// Builds the grid only when exactly one object tagged BoardTag exists; clones made with
    /// Instantiate keep their source's tag, so while any clone of a tagged board is present this
    /// method builds nothing.
    /// </summary>
    void Start()
    { 
        if (GameObject.FindGameObjectsWithTag("BoardTag").Length == 1)
        {
            // Side 2 moves first, so the cells shown in green at the end are its opening moves.
            moveColor = mainColor;
            int j = 0;
            for (int i = 0; i < 8; i++)//height
            {
                for (int k = 0; k < 8; k++)//width
                {
                    // x is the row i and z the column k, and cells are created in that order, so
                    // the child at index i * 8 + k is row i, column k; every index calculation in
                    // move relies on this.
                    Vector3 pos = new Vector3(i, 0, k);
                    Instantiate(cell, pos, Quaternion.identity, transform);
                }
            }
            foreach (Transform child in transform)
            {
                // The four centre cells get the opening disks: 27 (row 3, column 3) and 36 (row 4,
                // column 4) get colour 1, while 28 and 35 on the other diagonal get colour 2.
                if (j == 27 || j == 36)
                {
                    child.gameObject.GetComponent<CellBehaviour>().spawnADisk(1, j);
                    child.gameObject.GetComponent<CellBehaviour>().taken = true;
                    child.gameObject.GetComponent<CellBehaviour>().color = 1;
                }
                else if (j == 35 || j == 28)
                {
                    child.gameObject.GetComponent<CellBehaviour>().spawnADisk(2, j);
                    child.gameObject.GetComponent<CellBehaviour>().taken = true;
                    child.gameObject.GetComponent<CellBehaviour>().color = 2;
                }
                else
                {
                    child.gameObject.GetComponent<CellBehaviour>().taken = false;
                    child.gameObject.GetComponent<CellBehaviour>().color = 0;
                }
                // Stores the cell's own index, and the post-increment moves j on to the next
                // child.
                child.gameObject.GetComponent<CellBehaviour>().id = j++;
            }

            board = gameObject;
            // A probe of every cell fills possibleMoves with side 2's opening moves; for example
            // 37 qualifies, because 36 to its left is colour 1 and 35 beyond it is colour 2. Each
            // probe clones the board and destroys the clone.
            for (int i = 0; i < 64; i++)
            {
                move(i, false, board);
            }
            foreach (int i in possibleMoves)
            {
                transform.GetChild(i).GetComponent<Renderer>().material.color = Color.green;
            }
               
        }
    }

    public int getColor()
    {
        return moveColor;
    }
    /// <summary>
    /// Switches between the two sides; any value other than 1, including 0, becomes 1.
    /// </summary>
    public void setColour()
    {
        if (moveColor == 1)
        {
            moveColor = 2;
        }
        else
        {
            moveColor = 1;
        }
    }
    /// <summary>
    /// Sets the side outright; used to restore initialColor after a search and to hand the turn to
    /// a clone.
    /// </summary>
    public void setColor(int color)
    {
        moveColor = color;
    }

    /// <summary>
    /// Returns a clone of board, and the argument itself is left unchanged. With actualMove false
    /// the call is a probe: on any closed run it adds currentIndex to possibleMoves, then schedules
    /// the clone for destruction and empties the trial cell. With actualMove true and a capture,
    /// the clone holds the flipped position, this component's moveColor switches sides, and the
    /// clone gets that colour and aiHardness. A taken cell returns a clone already scheduled for
    /// destruction, and a free cell with no capture returns a live clone with the cell emptied
    /// again.
    /// </summary>
    public GameObject move(int currentIndex, bool actualMove, GameObject board)
    {
            // Cloning first means probes and search trees can try moves without altering the board
            // they were given.
            board = Instantiate(board);

            if (board != null && !board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getTaken())
            {

                int opponentColor = 0;
                // Set only when a real move flips something; it decides whether the placed disk
                // stays and whether the turn passes.
                bool flag = false;

                // The opponent's disks are the ones that can be captured; 1 and 2 are the two sides
                // and 0 is an empty cell.
                if (moveColor == 1) //set opponent color
                {
                    opponentColor = 2;
                }
                else
                {
                    opponentColor = 1;
                }

                // The placed disk takes the moving side's colour, and each scan below compares the
                // closing disk with it.
                if (moveColor == 1) //set color
                {
                    board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().setColor(1);
                    board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().setTaken(true);
                }
                else
                {
                    board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().setColor(2);
                    board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().setTaken(true);
                }

                List<int> trinket = new List<int>(); //trinket temporal - a container for color change


                //left direction

                try
                {
                    // Example: index 29 is row 3, so lowerBound is 24 and the scan looks at 28
                    // down to 24 without crossing into row 2.
                    int row = currentIndex / 8;
                    int lowerBound = row * 8;

                    // The run always starts with the placed cell, so a capture spawns its disk
                    // along with the flipped ones, and Count > 1 means at least one opposing disk
                    // lies between.
                    trinket.Add(currentIndex);

                    // Each step looks one cell to the left: an opposing disk extends the run, an
                    // own disk closes it, and an empty cell ends the scan with nothing flipped.
                    for (int i = currentIndex; i > lowerBound; i--)
                    {
                        if (board.transform.GetChild(i - 1).GetComponent<CellBehaviour>().getColor() == opponentColor)
                        {
                            trinket.Add(i - 1);
                        }
                        else if (board.transform.GetChild(i - 1).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                        {
                            // An own disk right beside the placed one (Count 1) captures nothing,
                            // but it still ends the scan.
                            if (trinket.Count > 1)
                            {
                                foreach (int trinketVal in trinket)
                                {
                                    if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                    {

                                        // Probes only record the move; removing, recolouring and
                                        // spawning disks happen only on real moves.
                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                            flag = true;
                                        }
                                    }
                                    else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                    {
                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                            flag = true;
                                        }
                                    }
                                }
                                // One closed run in any direction is enough to make the cell a
                                // legal move.
                                possibleMoves.Add(currentIndex);
                                i = 0;
                            }
                            // Setting i to 0 ends the loop, because after i-- it is below
                            // lowerBound; for row 0 the test 0 > 0 already fails.
                            i = 0;
                            trinket.Clear();
                        }
                        else
                            i = -1;
                    }
                }
                catch
                {

                }

                // The run is emptied between directions, so cells from one direction never mix
                // with the next.
                trinket.Clear();


                //right direction

                try
                {
                    // Example: index 29 gives upperBound 32, so cells 30 and 31 are checked;
                    // setting i to 64 or 65 pushes it past the bound to stop.
                    int upperBound = (currentIndex / 8 + 1) * 8;

                    trinket.Add(currentIndex);

                    for (int i = currentIndex; i < upperBound - 1; i++)
                    {
                        if (board.transform.GetChild(i + 1).GetComponent<CellBehaviour>().getColor() == opponentColor)
                        {
                            trinket.Add(i + 1);
                        }
                        else if (board.transform.GetChild(i + 1).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                        {
                            if (trinket.Count > 1)
                            {
                                foreach (int trinketVal in trinket)
                                {
                                    if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                    {

                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                            flag = true;

                                        }
                                    }
                                    else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                    {
                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                            flag = true;
                                        }
                                    }

                                }

                                i = 65;
                                possibleMoves.Add(currentIndex);
                            }
                            i = 65;
                            trinket.Clear();
                        }
                        else
                            i = 64;
                    }
                }
                catch
                {

                }
                trinket.Clear();



                //up direction

                try
                {
                    // Steps back one row (−8) at a time; on row 0 the index i − 8 is negative,
                    // GetChild throws, and the empty catch ends this direction.
                    for (int i = currentIndex; i >= 0; i = i - 8)
                    {
                        // The placed cell is appended at every step, so it repeats in the run; a
                        // second step only happens after an opposing disk, so Count > 1 at a
                        // closing disk still means one was passed.
                        trinket.Add(currentIndex);

                        if (board.transform.GetChild(i - 8).GetComponent<CellBehaviour>().getColor() == opponentColor)
                        {
                            trinket.Add(i - 8);
                        }
                        else if (board.transform.GetChild(i - 8).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                        {
                            if (trinket.Count > 1)
                            {
                                foreach (int trinketVal in trinket)
                                {
                                    if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                    {

                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                            flag = true;
                                        }

                                    }
                                    else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                    {
                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                            flag = true;
                                        }
                                    }
                                }
                                possibleMoves.Add(currentIndex);
                                // −1 here, or 0 on an empty cell, falls below 0 after the −8 step
                                // and ends the loop.
                                i = -1;
                            }
                            i = -1;
                            trinket.Clear();
                        }
                        else
                            i = 0;
                    }
                }
                catch
                {

                }
                trinket.Clear();



                //down direction

                try
                {
                    // Steps forward one row (+8); on the last row i + 8 is 64 or more, GetChild
                    // throws, and the catch ends the scan.
                    for (int i = currentIndex; i < 64; i = i + 8)
                    {
                        trinket.Add(currentIndex);

                        if (board.transform.GetChild(i + 8).GetComponent<CellBehaviour>().getColor() == opponentColor)
                        {
                            trinket.Add(i + 8);
                        }
                        else if (board.transform.GetChild(i + 8).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                        {
                            if (trinket.Count > 1)
                            {
                                foreach (int trinketVal in trinket)
                                {
                                    if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                    {
                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                            flag = true;
                                        }

                                    }
                                    else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                    {
                                        if (actualMove)
                                        {
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                            board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                            flag = true;
                                        }
                                    }

                                }
                                i = 65;
                                possibleMoves.Add(currentIndex);
                            }
                            i = 65;
                            trinket.Clear();
                        }
                        else
                            i = 64;
                    }
                }
                catch
                {

                }
                trinket.Clear();


                //diagonal left up direction

                try
                {
                    // Steps by −9 (one row back, one column back): the body subtracts 8 and the
                    // loop's i-- takes one more.
                    trinket.Add(currentIndex);

                    for (int i = currentIndex; i >= 0; i--)
                    {
                        // The listed cells are the left column and the top row, where −9 would
                        // wrap to the far column or leave the board; index 7 is not listed, but 7
                        // − 9 is negative, so GetChild throws there. From 45 the scan checks 36,
                        // then 27.
                        if (!((i == 0) ||
                            (i == 1) || (i == 2) || (i == 3) || (i == 4) || (i == 5) || (i == 6) ||
                            (i == 8) || (i == 16) || (i == 24) || (i == 32) || (i == 40) || (i == 48) || (i == 56)))
                        {

                            if (board.transform.GetChild(i - 9).GetComponent<CellBehaviour>().getColor() == opponentColor)
                            {
                                trinket.Add(i - 9);
                            }
                            else if (board.transform.GetChild(i - 9).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                            {
                                if (trinket.Count > 1)
                                {
                                    foreach (int trinketVal in trinket)
                                    {
                                        if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                                flag = true;
                                            }

                                        }
                                        else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                                flag = true;
                                            }
                                        }
                                    }
                                    possibleMoves.Add(currentIndex);
                                    i = -1;

                                }
                                i = -1;
                                trinket.Clear();
                            }
                            else
                                i = -1;
                            // With i already set to −1 to stop, this makes it −9, and the loop
                            // exits after i--.
                            i = i - 8;
                        }
                        else
                            i = -1;
                    }
                }
                catch
                {

                }
                trinket.Clear();



                //diagonal right down direction

                try
                {
                    trinket.Add(currentIndex);
                    // Steps by +9: 8 added in the body and 1 by the loop; 63 never runs because of
                    // the loop bound.
                    for (int i = currentIndex; i < 64 - 1; i++)
                    {
                        // The excluded cells are the right column 7 to 55 and the last row 56 to
                        // 62, where +9 would wrap or leave the board. From 18 the scan checks 27,
                        // then 36.
                        if (!((i == 7) ||
                            (i == 15) || (i == 23) || (i == 31) || (i == 39) || (i == 47) || (i == 55) ||
                            (i == 62) || (i == 61) || (i == 60) || (i == 59) || (i == 58) || (i == 57) || (i == 56)))
                        {
                            if (board.transform.GetChild(i + 8 + 1).GetComponent<CellBehaviour>().getColor() == opponentColor)
                            {
                                trinket.Add(i + 8 + 1);
                            }
                            else if (board.transform.GetChild(i + 8 + 1).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                            {
                                if (trinket.Count > 1)
                                {
                                    foreach (int trinketVal in trinket)
                                    {
                                        if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                                flag = true;
                                            }

                                        }
                                        else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                                flag = true;
                                            }
                                        }
                                    }
                                    i = 65;
                                    possibleMoves.Add(currentIndex);

                                }
                                i = 65;
                                trinket.Clear();

                            }
                            else
                                i = 64;
                            // 64 becomes 72 here, which ends the loop.
                            i = i + 8;
                        }
                        else
                            i = 64;

                    }
                }
                catch
                {

                }
                trinket.Clear();


                //diagonal right up direction

                try
                {
                    trinket.Add(currentIndex);
                    // Steps by +7 (one row on, one column back), as 6 in the body plus 1 by the
                    // loop.
                    for (int i = currentIndex; i < 63; i++)
                    {
                        // The excluded cells are the left column and the last row, where +7 would
                        // wrap or leave the board. From 21 the scan checks 28, then 35.
                        if ((!(i == 63) && !(i == 56) && !(i == 48) && !(i == 40) && !(i == 32) && !(i == 24) && !(i == 16) && !(i == 8) && !(i == 0)
                            && !(i == 57) && !(i == 58) && !(i == 59) && !(i == 60) && !(i == 61) && !(i == 62)))
                        {
                            if (board.transform.GetChild(i + 8 - 1).GetComponent<CellBehaviour>().getColor() == opponentColor)
                            {
                                trinket.Add(i + 8 - 1);
                            }
                            else if (board.transform.GetChild(i + 8 - 1).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                            {
                                if (trinket.Count > 1)
                                {
                                    foreach (int trinketVal in trinket)
                                    {
                                        if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                                flag = true;

                                            }

                                        }
                                        else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                                flag = true;
                                            }
                                        }
                                    }
                                    i = 64;
                                    possibleMoves.Add(currentIndex);
                                }
                                i = 64;
                                trinket.Clear();
                            }
                            else
                                i = 64;
                            // 64 plus 6 and the loop's increment leave the loop.
                            i = i + 6;
                        }
                        else
                            i = 64;

                    }
                }
                catch
                {

                }
                trinket.Clear();


                //diagonal left down direction

                try
                {
                    trinket.Add(currentIndex);
                    // Steps by −7 (one row back, one column on), as −6 in the body plus the loop's
                    // −1; index 0 is never checked, because the loop needs i > 0.
                    for (int i = currentIndex; i > 0; i--)
                    {
                        // The excluded cells are the top row 1 to 7 and the right column 15 to 63.
                        // From 42 the scan checks 35, then 28.
                        if (!((i == 1) || (i == 2) || (i == 3) || (i == 4) || (i == 5) || (i == 6) || (i == 7) ||
                            (i == 15) || (i == 23) || (i == 31) || (i == 39) || (i == 47) || (i == 55) || (i == 63)))
                        {
                            if (board.transform.GetChild(i - 8 + 1).GetComponent<CellBehaviour>().getColor() == opponentColor)
                            {
                                trinket.Add(i - 8 + 1);
                            }
                            else if (board.transform.GetChild(i - 8 + 1).GetComponent<CellBehaviour>().getColor() == board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor())
                            {
                                if (trinket.Count > 1)
                                {
                                    foreach (int trinketVal in trinket)
                                    {
                                        if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 1)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(1);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(1, trinketVal);
                                                flag = true;
                                            }

                                        }
                                        else if (board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().getColor() == 2)
                                        {
                                            if (actualMove)
                                            {
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().destroyChilds();
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().setColor(2);
                                                board.transform.GetChild(trinketVal).GetComponent<CellBehaviour>().spawnADisk(2, trinketVal);
                                                flag = true;
                                            }
                                        }
                                    }
                                    i = 0;
                                    possibleMoves.Add(currentIndex);
                                }
                                i = 0;
                                trinket.Clear();
                            }
                            else
                                i = 0;
                            // 0 minus 6 and the loop's decrement leave the loop.
                            i = i - 6;
                        }
                        else
                            i = 0;

                    }
                }
                catch
                {

                }
                trinket.Clear();
                
                

                // A probe never keeps its clone: flag is forced false, and Destroy in Unity only
                // takes effect at the end of the frame, so the lines below can still reset the
                // cell on it.
                if (!actualMove)
                {
                    flag = false;

                    Destroy(board);
                }         

                if (!flag)
                {
                    
                    board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().setColor(0); //cancel the move in the color array for pathway
                    board.transform.GetChild(currentIndex).GetComponent<CellBehaviour>().setTaken(false);
                }
                else
                {
                    // A real capture ends the turn: this component switches sides, and the clone,
                    // which becomes the board in play, gets the same colour and the same
                    // aiHardness.
                    setColour();
                    board.GetComponent<BoardInitialisation>().setColor(getColor());
                    board.GetComponent<BoardInitialisation>().setAi(aiHardness);
                }

            }
            else
                Destroy(board);
            // Every path returns the clone, whether or not it has been scheduled for destruction.
            return board;
    }

    /// <summary>
    /// Plays the clicked cell id for the side in moveColor on board, then plays the computer's
    /// reply, and leaves the newest clone in play; the board this component sits on is destroyed
    /// whenever a move is made. An illegal click only restores the green highlights. invalidCount
    /// counts turns in a row on which a side had to pass, and once it reaches 2 later calls only
    /// show the no-moves panel.
    /// </summary>
    public void makeAMove(int id, GameObject board)
    {
        // resetCellColor works from possibleMoves, so the set is rebuilt for this board before the
        // old highlights are turned white.
        possibleMoves.Clear();
        genPossibleMoves(board);
        resetCellColor(board);

        if (invalidCount < 2)
        {
            if (possibleMoves.Count > 0) {
            
                if (possibleMoves.Contains(id))
                {
                    invalidCount = 0;
                    // The returned clone replaces board; moveColor is now the computer's side, so
                    // the next scan finds its replies.
                    board = move(id, true, board);
                    genPossibleMoves(board);

                    if(possibleMoves.Count > 0)
                    {
                        //computer move
                        computerMove(board);
                        // computerMove has set computerMoveId and restored moveColor to
                        // initialColor, so this plays the chosen cell for that side on a fresh
                        // clone.
                        GameObject updatedBoard = move(computerMoveId, true, board);
                    
                        // The search overwrote possibleMoves, so the set is rebuilt, now for the
                        // human side, since move switched the colour.
                        possibleMoves.Clear();
                        genPossibleMoves(updatedBoard);
                        if (possibleMoves.Count == 0)//ply turn
                        {
                            // The human side has no reply: the panel names the side in moveColor,
                            // and the recursive call below finds no moves and takes the pass
                            // branch on the new board.
                            noMovesScreenOn();
                            resetCellColor(updatedBoard);
                            Destroy(board);

                            makeAMove(0, updatedBoard);//cant move, pass
                        }
                        else
                        {
                            // The normal end of a turn: the human side's moves turn green on the
                            // new board, and both the intermediate clone and this component's
                            // board are destroyed, leaving updatedBoard in play.
                            resetCellColor(updatedBoard);
                            setCellColor(updatedBoard);
                            Destroy(board);
                            Destroy(this.transform.gameObject);
                        }
                    }
                    else
                    {
                        // The computer side cannot answer, so the pass is counted and the turn
                        // goes back to the human side to see whether it can play again.
                        invalidCount++;
                        noMovesScreenOn();
                        setColour();
                        possibleMoves.Clear();
                        genPossibleMoves(board);

                        if (possibleMoves.Count > 0)
                        {
                            invalidCount = 0;
                            // The clone received the computer's colour from move, so one switch
                            // gives the human side the next move on it.
                            board.transform.gameObject.GetComponent<BoardInitialisation>().setColour(); //assign player to play again
                            resetCellColor(board);
                            setCellColor(board);
                            Destroy(this.transform.gameObject);
                        }
                        else
                        {
                            // Neither side can move: the board that stays keeps the count, so that
                            // later clicks only show the screen.
                            invalidCount++;
                            board.GetComponent<BoardInitialisation>().invalidCount = invalidCount;
                            noMovesScreenOn();
                            resetCellColor(board);
                            setCellColor(board);
                            Destroy(this.transform.gameObject);
                        }
                    }

                }
                else
                {
                    // Illegal click: the cells whitened above turn green again, and nothing else
                    // changes.
                    genPossibleMoves(board);
                    setCellColor(board);
                }
            }
            else
            {
                // The human side has no legal move, so it passes and moveColor switches to the
                // computer's side.
                invalidCount++;
                noMovesScreenOn();

                setColour();
                possibleMoves.Clear();
                genPossibleMoves(board);

                // Both sides are stuck, which leaves invalidCount at 2 or more and ends the game.
                if (possibleMoves.Count == 0)
                {
                    invalidCount++;
                    board.GetComponent<BoardInitialisation>().invalidCount = invalidCount;
                    noMovesScreenOn();
                    Destroy(this.transform.gameObject);
                }
                else
                {
                    // The computer plays in place of the passing human side.
                    invalidCount = 0;
                    computerMove(board);
                    GameObject updatedBoard = move(computerMoveId, true, board);

                    resetCellColor(updatedBoard);
                    possibleMoves.Clear();
                    genPossibleMoves(updatedBoard);

                    if(possibleMoves.Count > 0)
                    {
                        invalidCount = 0;
                        setCellColor(updatedBoard);
                        Destroy(board);
                        Destroy(this.transform.gameObject);
                    }
                    else
                    {
                        // After the computer's move the human side is still stuck, so it passes
                        // again.
                        invalidCount++;
                        noMovesScreenOn();

                        makeAMove(0, updatedBoard); //can still be that ply cant move because comp eats last small disk

                        // Both outcomes show the panel and destroy board and this component's
                        // object, leaving the boards made by the recursive call.
                        if (invalidCount > 2)
                        {
                            noMovesScreenOn();
                            Destroy(board);
                            Destroy(this.transform.gameObject);
                        }
                        else
                        {
                            noMovesScreenOn();
                            Destroy(board);
                            Destroy(this.transform.gameObject);
                        }
                    }     
                }
            }
        }
        else
        {
            // Two passes in a row have been counted, so every click now only shows the panel.
            noMovesScreenOn();
            Debug.Log("playes dont have moves game over");
        }
    }
    /// <summary>
    /// Chooses the computer's move for the side in moveColor with a depth-limited tree over cloned
    /// boards, and stores the cell in computerMoveId for makeAMove to play. Every board the search
    /// makes is destroyed with DestroyImmediate before the method returns, and moveColor, depth and
    /// the flags are reset, so the caller sees only computerMoveId and an overwritten
    /// possibleMoves.
    /// </summary>
    public void computerMove(GameObject board)
    {
        // The search moves board along the tree, so a retry starts again from the live position.
        GameObject liveBoard = board;
        board = Instantiate(board);
        // The names let the final sweep find every search board: Unity names a clone after its
        // source plus "(Clone)", so the extra copies that move makes of ROOT and CHILD_ boards
        // keep those prefixes.
        board.gameObject.name = "ROOT";
        // Collects the tree's boards for DestroyImmediate at the end.
        List<GameObject> garbageCollector = new List<GameObject>();
        List<Node> leafStorage = new List<Node>();
        try
        {
            level = 0;

            // Each Node pairs a board with its children, a counter of visited children, a value
            // and alpha and beta bounds; parent is the node currently being worked on.
            Node root = new Node(board);
            Node parent = root;

            garbageCollector.Add(root.getBoard());
            garbageCollector.Add(parent.getBoard());

            // run becomes false only in nextParent, once the root's children are all scored;
            // otherwise level, leafChange and ultimateCheck drive the loop.
            while (run)
            {
                // Below the depth limit the current node is expanded, unless the loop is returning
                // to it, and then either its next unvisited child is entered or the node is
                // finished.
                if (level != depth)
                {
                    // leafChange is true when the loop comes back up to a node through nextParent;
                    // that node's children already exist, so they are not generated again.
                    if (!leafChange)
                    {
                        possibleMoves.Clear();

                        //генерира мърдания в отделен бекъп структура
                        for (int i = 0; i < 64; i++)
                        {
                            move(i, false, board);
                        }

                        //мърдания генерирани
                        foreach (int possibleMove in possibleMoves)
                        {
                            // move applies the capture on one clone and Instantiate copies that
                            // clone again; the inner clone is not listed in garbageCollector but
                            // keeps the name prefix, so the sweep removes it. move also switches
                            // moveColor, and setColour switches it back, so all siblings are
                            // generated for the same side.
                            GameObject updatedBoard = Instantiate(move(possibleMove, true, board));
                            setColour();
                            updatedBoard.gameObject.name = "CHILD_" + possibleMove.ToString();

                            Node newChild = new Node(parent, updatedBoard);
                            parent.addChild(newChild);
                            leafStorage.Add(parent);
                            garbageCollector.Add(updatedBoard);
                        }
                        leafChange = false;
                    }

                    // After nextParent returns to a node that still has unvisited children, this
                    // clears leafChange, so the sibling entered next is expanded on the following
                    // pass.
                    if (ultimateCheck)
                    {
                        leafChange = false;
                        ultimateCheck = false;
                    }
                    // The counter is the index of the next child to enter; entering a child
                    // switches the side to move, goes one level deeper and gives the child its
                    // parent's current alpha and beta.
                    if (parent.getCounter() != parent.getChildren().Count)
                    {
                        setColour();
                        level++;
                        parent = parent.getChildren()[parent.getCounter()];
                        parent.setAlpha(parent.getParent().getAlpha());
                        parent.setBeta(parent.getParent().getBeta());
                    }
                    else
                    {
                        // All children are done, so the node is finished and its value moves
                        // upward.
                        leafChange = true;
                        parent = nextParent(parent);
                    }
                    // board always follows parent, so the next expansion works on the node just
                    // entered.
                    board = parent.getBoard();
                }
                else
                {
                    // At the depth limit the node is a leaf, and nextParent scores it and climbs.
                    leafChange = true;
                    parent = nextParent(parent);
                }

            }
        }
        catch
        {
            // Any error in the search retries it one level shallower, from the live position with
            // the search state reset. At depth 0 it gives up and computerMoveId keeps its earlier
            // value.
            if(depth != 0)
            {
                depth--;
                run = true;
                ultimateCheck = false;
                leafChange = false;
                possibleMoves.Clear();
                setColor(initialColor);
                genPossibleMoves(liveBoard);
                computerMove(liveBoard);
            }
            else
            {
                setColor(initialColor);
            }
        }


        //resets computer brain
        run = true;
        ultimateCheck = false;
        leafChange = false;
        setColor(initialColor);
        // depth returns to initialDepth after every search, whatever depth the search ended up
        // using.
        depth = initialDepth;

        //destroys all variables from memory u dont actively use
        foreach (GameObject gameObject in garbageCollector)
        {
            // DestroyImmediate removes the boards at once rather than at the end of the frame, so
            // the tag search below no longer finds them.
            DestroyImmediate(gameObject);
        }
        foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("BoardTag"))
        {
            // Catches the clones made inside move during the search, whose names begin with ROOT
            // or CHILD.
            if (gameObject.gameObject.name.Substring(0, 4).Equals("ROOT") ||
                gameObject.gameObject.name.Substring(0, 5).Equals("CHILD"))
            {
                DestroyImmediate(gameObject);
            }
        }


    }

    /// <summary>
    /// Finishes node and climbs the tree. When node is the root and every child has been visited,
    /// it picks the move and stops the search. Otherwise it scores node if it is a leaf, folds its
    /// value into the parent through alphaBetaNode, advances the parent's counter and returns the
    /// parent, or keeps climbing when node was the parent's last child. Each step up switches
    /// moveColor back and lowers level.
    /// </summary>
    public Node nextParent(Node node)
    //ако ev последен или всички са без потомци
    {
        // A root with no children also passes this test; index then stays −600, the indexing below
        // throws, and computerMove's catch retries one level shallower.
        if ((node.getCounter() == node.getChildren().Count) && (node.getParent() == null))
        {
            //як ход изпълнявам
            // Starts below the -20000 of a child never scored, so such a child can still be chosen.
            int currentBest = -20001;
            int index = -600, indexMove = -6000;

            // The strict > keeps the first child on ties.
            for (int i = 0; i < node.getChildren().Count; i++)
            {
                if (node.getChildren()[i].getValue() > currentBest)
                {
                    currentBest = node.getChildren()[i].getValue();
                    index = i;

                }
            }
            // The move is the cell whose taken flag differs between the root's board and the
            // chosen child's board; if several differ, the last one found wins.
            for (int i = 0; i < 64; i++)
            {
                if (node.getChildren()[index].getBoard().transform.GetChild(i).GetComponent<CellBehaviour>().getTaken()
                    != node.getBoard().transform.GetChild(i).GetComponent<CellBehaviour>().getTaken())
                {
                    indexMove = i;
                }
            }

            computerMoveId = indexMove;
            // Stopping run ends computerMove's loop, and the root is returned as it is.
            run = false;
            return node;
        }

        else
        {
            // Only nodes at the depth limit get a score from assignValue; inner nodes get theirs
            // from their children.
            if(level == depth)  //add values
            {
                assignValue(node);
            }

            // The test is made before alphaBetaNode, which may trim the parent's unvisited
            // children.
            if (node.getParent().getCounter() != node.getParent().getChildren().Count - 1)
            {
                
                setColour();
                // Tells the search loop to enter the parent's next child and expand it.
                ultimateCheck = true;
                level = level - 1;
                // level is now the parent's level, which tells alphaBetaNode whether the parent
                // takes the smaller or the larger value.
                alphaBetaNode(node,level);
                node = node.getParent();
                node.incCounter();

                return node;
            }
            else
            {
                setColour();
                level = level - 1;
                alphaBetaNode(node,level);
                node = node.getParent();
                node.incCounter();

                // The parent is finished too, so the climb goes on; at the root this reaches the
                // move choice.
                return nextParent(node);
            }
        }
    }

    /// <summary>
    /// Merges a finished child's value into its parent, where level is the parent's level. Even
    /// levels, including the root at 0, keep the larger value and raise alpha; odd levels keep the
    /// smaller value and lower beta. A parent still holding −20000 simply takes the child's value.
    /// When the parent's alpha reaches its beta, its children after the current counter are
    /// removed, so they are never visited.
    /// </summary>
    public void alphaBetaNode(Node node, int level)
    {
        if (!(level % 2 == 0))//min
        {
            if (node.getParent().getValue() == -20000)
            {
                node.getParent().setValue(node.getValue());

                if(node.getParent().getBeta() > node.getValue())
                {
                    node.getParent().setBeta(node.getValue());
                    
                }

                if (node.getParent().getAlpha() >= node.getParent().getBeta())
                {
                    // Example: counter 0 with three children gives RemoveRange(1, 2), keeping only
                    // the child just scored.
                    node.getParent().getChildren().RemoveRange(node.getParent().getCounter() + 1, (node.getParent().getChildren().Count - (node.getParent().getCounter() + 1)));
                }
            }
            else
            {
                // Example: parent value 12, alpha 10, beta 12, child value 7: the parent drops to
                // 7, beta drops to 7, and 10 >= 7 prunes the remaining children.
                if (node.getParent().getValue() > node.getValue())
                {
                    node.getParent().setValue(node.getValue());

                    if (node.getParent().getBeta() > node.getValue())
                    {
                        node.getParent().setBeta(node.getValue());
                    }
                }

                // The cutoff is tested even when this child did not change the parent, since an
                // alpha inherited from above can already meet beta.
                if (node.getParent().getAlpha() >= node.getParent().getBeta())
                {
                    node.getParent().getChildren().RemoveRange(node.getParent().getCounter() + 1, (node.getParent().getChildren().Count - (node.getParent().getCounter() + 1)));
                }
            }
        }
        else if (level % 2 == 0)
        {
            if (node.getParent().getValue() == -20000)
            {
                node.getParent().setValue(node.getValue());

                if (node.getParent().getAlpha() < node.getValue())
                {
                    node.getParent().setAlpha(node.getValue());
                }

                if (node.getParent().getAlpha() >= node.getParent().getBeta())
                {
                    node.getParent().getChildren().RemoveRange(node.getParent().getCounter() + 1, (node.getParent().getChildren().Count - (node.getParent().getCounter() + 1)));
                }
            }
            else
            {
                // Example: parent value 5, alpha 5, child value 9: value and alpha become 9, and
                // if the inherited beta is 8 the remaining children are pruned.
                if (node.getParent().getValue() < node.getValue())
                {
                    node.getParent().setValue(node.getValue());
                    
                    if (node.getParent().getAlpha() < node.getValue())
                    {
                        node.getParent().setAlpha(node.getValue());
                    }
                }

                if (node.getParent().getAlpha() >= node.getParent().getBeta())
                {
                    node.getParent().getChildren().RemoveRange(node.getParent().getCounter() + 1, (node.getParent().getChildren().Count - (node.getParent().getCounter() + 1)));
                }
            }
        }
    }

    /// <summary>
    /// Scores a leaf: aiHardness 1 counts disks, aiHardness 2 weights each disk by 25 and adds 40
    /// per legal move, and any other value leaves the node as it is. The disks counted belong to
    /// the side opposite moveColor, found by switching sides, counting and switching back, so
    /// moveColor is unchanged on return.
    /// </summary>
    public void assignValue(Node node)
    {
        if (aiHardness == 1)
        {
            setColour();

            int[] color = new int[2];
            for (int i = 0; i < 64; i++)
            {
                if (node.getBoard().transform.GetChild(i).GetComponent<CellBehaviour>().getColor() == 1)
                {
                    color[0]++;
                }
                else if (node.getBoard().transform.GetChild(i).GetComponent<CellBehaviour>().getColor() == 2)
                {
                    color[1]++;
                }
            }
            // Example: moveColor 2 at the leaf became 1 above, so a board with 9 colour-1 disks
            // passes 9 to changeValue.
            if ((getColor() == 1))//white
            {
                node.changeValue(color[0]);//black
            }
            else if ((getColor() == 2))//black
            {
                node.changeValue(color[1]);//white
            }
            setColour();
        }
        else if (aiHardness == 2)
        {
            setColour();

            int[] color = new int[2];
            for (int i = 0; i < 64; i++)
            {
                if (node.getBoard().transform.GetChild(i).GetComponent<CellBehaviour>().getColor() == 1)
                {
                    color[0]++;
                }
                else if (node.getBoard().transform.GetChild(i).GetComponent<CellBehaviour>().getColor() == 2)
                {
                    color[1]++;
                }
            }
            // Example: 12 disks for the scored side give 300.
            color[0] = color[0] * 25;
            color[1] = color[1] * 25;

            if ((getColor() == 1))//white
            {
                node.changeValue(color[0]);//black
            }
            else if ((getColor() == 2))//black
            {
                node.changeValue(color[1]);//white
            }
            setColour();


            // possibleMoves is shared with the search, so it is rebuilt here for the side to move
            // at the leaf and emptied again after use.
            possibleMoves.Clear();
            genPossibleMoves(node.getBoard());

            // Example: 6 legal moves give 240 for addToValue.
            int possibleMovesNum = 40 * possibleMoves.Count;

            node.addToValue(possibleMovesNum); //give value for getting more moves
            possibleMoves.Clear();
        }
    }

    public HashSet<int> getPossibleMoves()
    {
        return possibleMoves;
    }
    /// <summary>
    /// Replaces the shared set object itself, and move and the search then fill whichever set is
    /// stored here.
    /// </summary>
    public void setPossibleMoves(HashSet<int> possible)
    {
        possibleMoves = possible;
    }
    /// <summary>
    /// Turns white the cells listed in possibleMoves on board, so it must run while the set still
    /// names the cells that were made green.
    /// </summary>
    public void resetCellColor(GameObject board)
    {
        if (possibleMoves.Count > 0)
        {
            foreach (int i in possibleMoves)
            {
                board.transform.GetChild(i).GetComponent<Renderer>().material.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Empties the set, then probes all 64 cells for the side in moveColor; each probe clones board
    /// and destroys the clone, leaving board unchanged.
    /// </summary>
    public void genPossibleMoves(GameObject board)
    {
        possibleMoves.Clear();
        for (int i = 0; i < 64; i++)
        {
            move(i, false, board);
        }
    }
    /// <summary>
    /// Paints the cells in possibleMoves green on board; makeAMove whitens the old set with
    /// resetCellColor first.
    /// </summary>
    public void setCellColor(GameObject board)
    {
        foreach (int i in possibleMoves)
        {
            board.transform.GetChild(i).GetComponent<Renderer>().material.color = Color.green;
        }
    }
    /// <summary>
    /// Puts this board's own cells back to the four opening disks, empties every other cell, then
    /// whitens the cells listed in possibleMoves. Only cells change; moveColor, invalidCount and
    /// the set keep their values.
    /// </summary>
    public void newBoard()
    {
        int j = 0;
        foreach (Transform child in transform)
        {
            // destroyChilds runs on every cell before its colour is reset, as move does before
            // spawning a disk.
            child.gameObject.GetComponent<CellBehaviour>().destroyChilds();
            if (j == 27 || j == 36)
            {
                child.gameObject.GetComponent<CellBehaviour>().spawnADisk(1, j);
                child.gameObject.GetComponent<CellBehaviour>().taken = true;
                child.gameObject.GetComponent<CellBehaviour>().color = 1;
            }
            else if (j == 35 || j == 28)
            {
                child.gameObject.GetComponent<CellBehaviour>().spawnADisk(2, j);
                child.gameObject.GetComponent<CellBehaviour>().taken = true;
                child.gameObject.GetComponent<CellBehaviour>().color = 2;
            }
            else
            {
                child.gameObject.GetComponent<CellBehaviour>().taken = false;
                child.gameObject.GetComponent<CellBehaviour>().color = 0;
            }
            j++;
        }

        if (possibleMoves.Count > 0)
        {
            foreach (int i in possibleMoves)
            {
                transform.GetChild(i).GetComponent<Renderer>().material.color = Color.white;
            }
        }
    }
    /// <summary>
    /// aiHardness picks the scoring in assignValue, and move copies it onto each clone that a real
    /// move produces.
    /// </summary>
    public void setAi(int hardness)
    {
        aiHardness = hardness;
    }

    /// <summary>
    /// Colour 1 shows "White" and any other value shows "Black", then the panel is turned on.
    /// </summary>
    public void noMovesScreenOn()
    {
        if (getColor() == 1)
        {
            tempText.text = "White";
        }
        else
        {
            tempText.text = "Black";
        }
        noMovesScreen.SetActive(true);
    }
    /// <summary>
    /// Resets the pass count, so makeAMove plays again instead of only showing the panel.
    /// </summary>
    public void setInvalidCount()
    {
        invalidCount = 0;
    }
}
