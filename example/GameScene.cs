/*
 * Builds a scene of plain GameObjects, attaches the game's scripts and wires their public fields,
 * then runs one frame so that enabled behaviours on active objects get their Start. Run reads one
 * text command and turns it into a single EngineLoop frame, with a click or button press delivered
 * or with keys or mouse axes held for that frame; any other command gets back a line saying why it
 * was refused. Run looks up presses in the buttons table, which the constructor fills. The board
 * is never held: LiveBoard finds it by its BoardTag at each use, and Symbol and Picture read it
 * back into text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

/// <summary>
/// The host's part of the game: builds in code what the Unity scene held (only the objects that the
/// scripts look up or reference; the cell and disk prefabs stay outside the scene), runs the first
/// frame, and turns typed commands into clicks, button presses, keys and mouse movement, one frame each.
/// </summary>
public class GameScene
{
    public readonly GameObject player, mainCamera, mainMenu, selectScreen, pauseScreen, noMovesScreen, decoration;
    public readonly Text noMovesText;
    /// <summary>
    /// Symbol needs the black prefab's name because copies made by Instantiate take the prefab's
    /// name plus "(Clone)". "Black disk(Clone)" starts with "Black disk" and gives B, while "White
    /// disk(Clone)" does not and gives W.
    /// </summary>
    readonly GameObject blackDisk;
    /// <summary>
    /// Keys are lower-case names. Button lowercases "New game" to "new game", which is what Run
    /// builds from "press  New   Game". Dictionary.Add throws on a key that is already there, so
    /// every button name must differ.
    /// </summary>
    readonly Dictionary<string, (GameObject button, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();

    public GameScene()
    {
        // Empties any earlier scene and resets the input and quitCalled, so a second GameScene
        // starts clean.
        EngineLoop.Clear();
        // Prefabs stay outside the scene, so only their Instantiate copies are found, started and
        // updated. CopyTree copies the tag, so every copied cell carries CellTag.
        GameObject cell = EngineLoop.Prefab("Cell");
        cell.tag = "CellTag";
        blackDisk = EngineLoop.Prefab("Black disk");
        GameObject whiteDisk = EngineLoop.Prefab("White disk");
        // These references are public Object fields, so Copy gives them to every cell copy. They
        // point outside the copied tree, so they still name the disk prefabs.
        CellBehaviour cellScript = cell.AddComponent<CellBehaviour>();
        cellScript.blackDisk = blackDisk;
        cellScript.whiteDisk = whiteDisk;
        // Copied gives each cell copy a Material of its own, so one cell can turn green while the
        // others stay white.
        cell.AddComponent<Renderer>().material = new Material { color = Color.white };
        cell.AddComponent<Eventhandler>();

        player = new GameObject("Player");
        player.transform.position = new Vector3(-21.5f, 22.18f, 38.4f);
        player.transform.rotation = Quaternion.Euler(15.122f, 124.007f, -0.867f);
        moveTo glide = player.AddComponent<moveTo>();
        // RunFrame skips disabled behaviours, so this one neither starts nor updates until
        // something sets enabled.
        glide.enabled = false;
        glide.speed = 20f;
        glide.target = new GameObject("Board view").transform;
        glide.target.position = new Vector3(-4f, 8f, 3.5f);

        // Made before the camera because enterMiniMenu's gamePause field is set to it below.
        pauseScreen = Screen("Pause screen", false);
        mainCamera = Child("Main Camera", player);
        mainCamera.tag = "MainCamera";
        // Child kept the camera's world place at the origin. Moving it onto the player makes its
        // local offset zero, so it then moves with the player.
        mainCamera.transform.position = player.transform.position;
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraMovement>();
        mainCamera.AddComponent<DepthOfField>();
        enterMiniMenu pause = mainCamera.AddComponent<enterMiniMenu>();
        pause.gamePause = pauseScreen;
        pause.camera = mainCamera;

        // Only the main menu is shown at first. Run refuses the buttons of hidden screens, and
        // RunFrame neither starts nor updates behaviours under them.
        mainMenu = Screen("Main menu", true);
        selectScreen = Screen("Select screen", false);
        noMovesScreen = Screen("No moves screen", false);
        noMovesText = Child("Text", noMovesScreen).AddComponent<Text>();
        Button<NewNextScreen>("New game", mainMenu, s => s.changeToNewGame).selectComp = selectScreen;
        Button<Exit>("Quit", mainMenu, s => s.toQuit);
        // The strength buttons act on the live board, the one tagged BoardTag when pressed.
        buttons.Add("easy", (Child("Easy button", selectScreen), () => LiveBoard.GetComponent<BoardInitialisation>().setAi(1)));
        // With no active object tagged BoardTag, LiveBoard is null and the press throws inside
        // RunFrame, which logs the exception and finishes the frame.
        buttons.Add("hard", (Child("Hard button", selectScreen), () => LiveBoard.GetComponent<BoardInitialisation>().setAi(2)));
        toGame play = Button<toGame>("Play", selectScreen, s => s.toBoard);
        play.selectComp = selectScreen;
        play.camera = mainCamera;
        Resume resume = Button<Resume>("Resume", pauseScreen, s => s.resumeGame);
        resume.gamePause = pauseScreen;
        resume.camera = mainCamera;
        fromGameToMenu back = Button<fromGameToMenu>("Main menu", pauseScreen, s => s.goToMainMenu);
        back.player = player;
        back.mainMenu = mainMenu;
        back.thePause = pauseScreen;
        Button<okNoMoves>("OK", noMovesScreen, s => s.removeTheScreen).removeScreen = noMovesScreen;

        decoration = new GameObject("Decoration");
        decoration.AddComponent<Rotate>();

        GameObject board = new GameObject("Board") { tag = "BoardTag" };
        BoardInitialisation game = board.AddComponent<BoardInitialisation>();
        game.cell = cell;
        game.blackDisk = blackDisk;
        game.whiteDisk = whiteDisk;
        game.noMovesScreen = noMovesScreen;
        game.finishScreen = noMovesScreen; // the no-moves screen also tells that the game is over
        game.tempText = noMovesText;
        // The first frame gives Start, then Update, to every enabled behaviour active at every
        // level; scripts on the three hidden screens wait until their screen is shown.
        EngineLoop.RunFrame();
    }

    static GameObject Screen(string name, bool shown)
    {
        GameObject screen = new GameObject(name);
        screen.SetActive(shown);
        return screen;
    }

    /// <summary>
    /// The parent setter keeps the world place, so a new child at the origin gets a local offset
    /// that cancels the parent's position and rotation.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// press receives the new script and returns the method to call, bound to that instance; for
    /// example s =&gt; s.toQuit gives that Exit's toQuit.
    /// </summary>
    T Button<T>(string name, GameObject screen, Func<T, Action> press) where T : Component, new()
    {
        T script = Child(name + " button", screen).AddComponent<T>();
        buttons.Add(name.ToLowerInvariant(), (script.gameObject, press(script)));
        return script;
    }

    /// <summary>
    /// FindWithTag walks roots in order, depth first, through objects active at every level, and
    /// returns the first match or null.
    /// </summary>
    public static GameObject LiveBoard => GameObject.FindWithTag("BoardTag");

    /// <summary>Runs one command; returns null when it ran, else the line that says why not.</summary>
    public string Run(string command)
    {
        // RemoveEmptyEntries collapses runs of spaces: "Press  New Game" gives words press, new,
        // game and rest "new game".
        string[] words = command.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        // An all-space command has no words; FirstOrDefault gives null, which reaches default.
        switch (words.FirstOrDefault())
        {
            // Indices 0 to 63 run row by row, eight to a row, as Picture prints them; "click 64"
            // or a missing board falls to default.
            case "click" when int.TryParse(rest, out int index) && index >= 0 && index < 64 && LiveBoard != null:
                GameObject cell = LiveBoard.transform.GetChild(index).gameObject;
                EngineLoop.RunFrame(() => Click(cell));
                return null;
            case "press" when buttons.TryGetValue(rest, out var button):
                if (!button.button.activeInHierarchy)
                    return "the " + rest + " button is not shown";
                EngineLoop.RunFrame(button.press);
                return null;
            // "key q" holds "q", which GetKey(KeyCode.Q) also matches since it lowercases the key
            // name. RunFrame clears it at the frame's end.
            case "key" when words.Length == 2:
                Input.heldKeys.Add(words[1]);
                EngineLoop.RunFrame();
                return null;
            // The invariant culture makes "0.5" parse the same on every locale. The axes last one
            // frame.
            case "mouse" when words.Length == 3 && TryNumber(words[1], out float dx) && TryNumber(words[2], out float dy):
                Input.axes["Mouse X"] = dx;
                Input.axes["Mouse Y"] = dy;
                EngineLoop.RunFrame();
                return null;
            case "frames" when int.TryParse(rest, out int count) && count > 0:
                // Stops early once a script calls Application.Quit.
                for (int i = 0; i < count && !Application.quitCalled; i++)
                    EngineLoop.RunFrame();
                return null;
            default:
                return "unknown command: " + command.Trim();
        }
    }

    static bool TryNumber(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    // As Unity's event system does, the click goes to the handler on the hit object or its nearest parent.
    static void Click(GameObject cell)
    {
        PointerEventData data = new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = cell } };
        // Only the first handler found, walking up from the hit object, gets the click; with none,
        // nothing happens.
        for (Transform t = cell.transform; t != null; t = t.parent)
        {
            if (t.GetComponent<IPointerClickHandler>() is IPointerClickHandler handler)
            {
                handler.OnPointerClick(data);
                return;
            }
        }
    }

    /// <summary>B or W for a disk on cell index of the live board, * for a green cell, . else.</summary>
    public char Symbol(int index)
    {
        Transform cell = LiveBoard.transform.GetChild(index);
        // The first child of a cell is taken as its disk.
        foreach (Transform disk in cell)
            return disk.gameObject.name.StartsWith(blackDisk.name) ? 'B' : 'W';
        // Color has no equality of its own, so this compares all four fields exactly with green
        // (0, 1, 0, 1).
        return cell.GetComponent<Renderer>().material.color.Equals(Color.green) ? '*' : '.';
    }

    public bool Blurred => mainCamera.GetComponent<DepthOfField>().enabled;

    /// <summary>What the player would see, in text.</summary>
    public string Picture()
    {
        StringBuilder picture = new StringBuilder();
        // Fixed order; a screen counts only when it and all its parents are active.
        string[] shown = new[] { mainMenu, selectScreen, pauseScreen, noMovesScreen }
            .Where(s => s.activeInHierarchy).Select(s => s.name).ToArray();
        picture.AppendLine("Screens shown: " + (shown.Length == 0 ? "none" : string.Join(", ", shown)));
        picture.AppendLine("Blur: " + (Blurred ? "on" : "off") + "    No-moves text: " + noMovesText.text);
        foreach (GameObject thing in new[] { player, mainCamera })
            picture.AppendLine(thing.name + ": position " + thing.transform.position + ", rotation " + thing.transform.eulerAngles);
        picture.AppendLine("Decoration: rotation " + decoration.transform.eulerAngles);
        if (LiveBoard == null)
            return picture.AppendLine("No board").ToString();
        picture.AppendLine("Board (B black, W white, * black's legal move):");
        for (int row = 0; row < 8; row++)
            picture.AppendLine((row * 8).ToString().PadLeft(4) + "  " + string.Join(" ", Enumerable.Range(row * 8, 8).Select(Symbol)));
        return picture.ToString();
    }
}
