/*
 * Drives the menu screens, pause, quit, camera and decoration through the scene's text commands.
 * The tests then check which screens are active, whether the view is blurred, and where the
 * transforms end up. The menu flow is main menu, then new game (select screen), then play (board
 * and glide). Key q pauses the game, and main menu from pause returns to the start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// This is the player's position at the menu; returning to the menu must restore it exactly.
    /// </summary>
    static readonly Vector3 MenuPosition = new Vector3(-21.5f, 22.18f, 38.4f);

    [Fact]
    public void NewGameThenPlayOpensTheBoardAndThePlayerGlidesToIt()
    {
        GameScene scene = new GameScene();

        scene.Run("press new game");
        Assert.False(scene.mainMenu.activeSelf);
        Assert.True(scene.selectScreen.activeSelf);

        scene.Run("press play");
        Assert.False(scene.selectScreen.activeSelf);
        Assert.False(scene.Blurred);
        Assert.Equal(new[] { 19, 26, 37, 44 }, Board.Green(scene));
        Assert.NotEqual(MenuPosition, scene.player.transform.position);
        // Both sides go through eulerAngles, so they are normalised the same way.
        Assert.Equal(Quaternion.Euler(10f, 125.953f, 9f).eulerAngles, scene.player.transform.eulerAngles);

        // Two hundred frames are enough for moveTo to land exactly on its target.
        scene.Run("frames 200");
        Assert.Equal(scene.player.GetComponent<moveTo>().target.position, scene.player.transform.position);
    }

    [Fact]
    public void PauseResumesOrGoesBackToTheMenuWithTheBoardReset()
    {
        GameScene scene = new GameScene();
        scene.Run("press new game");
        scene.Run("press play");
        Board.Set("BW" + new string('.', 62));
        scene.Run("click 2"); // the game is over: neither side has a disk of the other to take

        // Run returns a message instead of null when the pressed button is not shown; resume
        // appears only after pausing.
        Assert.Equal("the resume button is not shown", scene.Run("press resume"));
        scene.Run("key q");
        Assert.True(scene.pauseScreen.activeSelf);
        Assert.True(scene.Blurred);
        scene.Run("press resume");
        Assert.False(scene.pauseScreen.activeSelf);
        Assert.False(scene.Blurred);

        scene.Run("key q");
        scene.Run("press main menu");
        Assert.False(scene.player.GetComponent<moveTo>().enabled);
        Assert.Equal(MenuPosition, scene.player.transform.position);
        Assert.False(scene.pauseScreen.activeSelf);
        Assert.True(scene.mainMenu.activeSelf);
        // The reset shows the opening disks with no green cells.
        Assert.Equal(new string('.', 27) + "WB......BW" + new string('.', 27), Board.State(scene));

        scene.Run("press new game");
        scene.Run("press play");
        scene.Run("click 19");
        Assert.Equal('B', scene.Symbol(19));
    }

    [Fact]
    public void QuitLogsAndEndsTheApplication()
    {
        GameScene scene = new GameScene();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);

        scene.Run("press quit");

        // The console is restored before asserting, so a failing assertion cannot leave output
        // redirected.
        Console.SetOut(console);
        Assert.Contains("app quit", log.ToString());
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void MouseTurnsTheCameraAndUpMovesItAlongItsFacing()
    {
        GameScene scene = new GameScene();
        Transform camera = scene.mainCamera.transform;

        scene.Run("mouse 10 5");
        scene.Run("mouse 5 0");
        // Each mouse unit turns 2 degrees: yaw 2 × (10 + 5) = 30, and pitch −2 × 5 = −10, which is
        // reported as 350.
        Assert.Equal(new Vector3(350f, 30f, 0f), camera.eulerAngles);

        Vector3 before = camera.position;
        scene.Run("key up");
        // Up moves the camera 2 units a second along its facing for one frame's Time.deltaTime.
        Assert.Equal(before + Quaternion.Euler(-10f, 30f, 0f) * Vector3.forward * (2f * Time.deltaTime), camera.position);
    }

    [Fact]
    public void DecorationTurnsFiveDegreesASecondAboutItsUpAxis()
    {
        GameScene scene = new GameScene();

        scene.Run("frames 49"); // with the first frame, one second

        Assert.Equal(0f, scene.decoration.transform.eulerAngles.x);
        // Fifty float steps do not sum to exactly 5, so only three decimals are compared.
        Assert.Equal(5.0, scene.decoration.transform.eulerAngles.y, 3);
    }
}
