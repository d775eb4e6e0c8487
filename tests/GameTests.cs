/*
 * Each test builds a fresh GameScene, drives it with text commands such as "click n" or "press
 * ok", and reads the result through Board, whose own Othello rules serve as the reference. The
 * order matters: construct the scene first, then call Board.Set, because Set writes into
 * GameScene.LiveBoard. After a black click, the checks require exactly one new white disk, at a
 * cell that is legal for white. That disk must flip exactly what the rules predict, and the green
 * cells must then equal black's legal moves. Other tests cover passes, the end of the game, search
 * depth, strength and leaf scoring.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Sixty-four empty cells in row-major order, so cell index = row * 8 + column.
    /// </summary>
    const string Empty = "................................................................";

    /// <summary>
    /// For example, Layout((0, 'B'), (1, 'W')) gives "BW" followed by 62 dots; a later entry for
    /// the same cell overwrites an earlier one.
    /// </summary>
    static string Layout(params (int cell, char disk)[] disks)
    {
        char[] layout = Empty.ToCharArray();
        foreach ((int cell, char disk) in disks)
            layout[cell] = disk;
        return new string(layout);
    }

    [Fact]
    public void FirstFrameShowsTheOpeningWithBlacksMovesHighlighted()
    {
        GameScene scene = new GameScene();

        // Board reads cell i as child i, so the board must have exactly 64 children.
        Assert.Equal(64, GameScene.LiveBoard.transform.Cast<Transform>().Count());
        Assert.Equal(Layout((27, 'W'), (28, 'B'), (35, 'B'), (36, 'W')), Board.Disks(scene));
        // 19 is legal because it encloses white 27 against black 35 below it; the other three
        // cells follow by symmetry.
        Assert.Equal(new[] { 19, 26, 37, 44 }, Board.Green(scene));
    }

    [Theory]
    [InlineData("........" + "........" + "........" + "...WB..." + "...BW..." + "........" + "........" + "........", 19)]
    // Enclosed white runs in all eight directions of 27, one of them two long.
    [InlineData("........" + ".B.B.B.." + "..WWW..." + ".BW.WWB." + "..WWW..." + ".B.B.B.." + "........" + "......BW", 27)]
    public void ClickOnAHighlightedCellPlaysBlackThenTheComputersReply(string start, int click)
    {
        GameScene scene = new GameScene();
        Board.Set(start);
        // Black's result is computed before the click, because afterwards the board also holds
        // white's reply.
        string afterBlack = Board.Play(start, click, 'B');

        // Run returns null when the command was carried out.
        Assert.Null(scene.Run("click " + click));

        string after = Board.Disks(scene);
        // Single fails if white placed no disk or more than one.
        int reply = Enumerable.Range(0, 64).Single(i => afterBlack[i] == '.' && after[i] != '.');
        Assert.Contains(reply, Board.Moves(afterBlack, 'W'));
        // Comparing the whole board also checks every disk white flipped.
        Assert.Equal(Board.Play(afterBlack, reply, 'W'), after);
        Assert.Equal(Board.Moves(after, 'B'), Board.Green(scene));
        Assert.Single(GameObject.FindGameObjectsWithTag("BoardTag"));
    }

    [Fact]
    public void ClickOnACellThatIsNoMoveChangesNothing()
    {
        GameScene scene = new GameScene();
        string before = Board.State(scene);

        // 20 is not among black's opening moves, and State includes the highlights, so they must
        // not change either.
        scene.Run("click 20");

        Assert.Equal(before, Board.State(scene));
    }

    [Fact]
    public void ClearingACellRemovesEveryDiskOnIt()
    {
        GameScene scene = new GameScene();
        CellBehaviour cell = GameScene.LiveBoard.transform.GetChild(27).GetComponent<CellBehaviour>();
        // Cell 27 already holds a white disk, so this adds a second one, and destroyChilds has to
        // remove both.
        cell.spawnADisk(2, 27);

        cell.destroyChilds();

        Assert.Equal('.', scene.Symbol(27));
    }

    [Fact]
    public void WhiteWithoutAMovePassesAndBlackMovesAgain()
    {
        GameScene scene = new GameScene();
        // After black plays 2 and flips 1, white's only disk, 9, encloses nothing, so white must
        // pass. Black then gets 16, 17 and 18, each enclosing 9 against row 0.
        Board.Set(Layout((0, 'B'), (1, 'W'), (9, 'W')));

        scene.Run("click 2");

        Assert.Equal(Layout((0, 'B'), (1, 'B'), (2, 'B'), (9, 'W')), Board.Disks(scene));
        Assert.True(scene.noMovesScreen.activeSelf);
        Assert.Equal("White", scene.noMovesText.text);
        Assert.Equal(new[] { 16, 17, 18 }, Board.Green(scene));
        scene.Run("press ok");
        Assert.False(scene.noMovesScreen.activeSelf);
    }

    [Fact]
    public void BlackWithoutAMovePassesAndTheComputerMovesAgain()
    {
        GameScene scene = new GameScene();
        string start = Layout((10, 'W'), (17, 'W'), (19, 'B'), (27, 'B'));
        Board.Set(start);

        scene.Run("click 1");

        // The nested Play calls apply black 1, then white 3, then white 28 again after black's
        // pass.
        string after = Board.Play(Board.Play(Board.Play(start, 1, 'B'), 3, 'W'), 28, 'W');
        Assert.Equal(after, Board.Disks(scene));
        Assert.Equal("Black", scene.noMovesText.text);
        Assert.Equal(Board.Moves(after, 'B'), Board.Green(scene));
    }

    [Fact]
    public void WhitesMoveThatFillsTheBoardEndsTheGame() =>
        GameEndsAndLaterClicksOnlyShowTheScreen(new string('B', 59) + "WBW..", 62, new string('B', 59) + "WWWWW");

    [Fact]
    public void BlacksMoveThatTakesWhitesLastDiskEndsTheGame() =>
        GameEndsAndLaterClicksOnlyShowTheScreen(Layout((0, 'B'), (1, 'W')), 2, Layout((0, 'B'), (1, 'B'), (2, 'B')));

    /// <summary>
    /// After the end screen is dismissed, a click must bring the screen back and leave the board
    /// untouched.
    /// </summary>
    static void GameEndsAndLaterClicksOnlyShowTheScreen(string start, int click, string end)
    {
        GameScene scene = new GameScene();
        Board.Set(start);

        scene.Run("click " + click);
        Assert.Equal(end, Board.Disks(scene));
        Assert.True(scene.noMovesScreen.activeSelf);

        scene.Run("press ok");
        scene.Run("click 40");
        Assert.True(scene.noMovesScreen.activeSelf);
        Assert.Equal(end, Board.Disks(scene));
    }

    [Fact]
    public void SearchWeighsEveryMoveOfTheComputer()
    {
        GameScene scene = new GameScene();
        // The depth is set before the click so that the search for white's reply uses it.
        GameScene.LiveBoard.GetComponent<BoardInitialisation>().depth = 3;

        scene.Run("click 19");

        // White's moves are 18, 20 and 34. Three plies on, where the leaf counts white's disks, black's
        // best answers leave white 4 after 18 or 20 and 5 after 34.
        Assert.Equal('W', scene.Symbol(34));
    }

    [Fact]
    public void StrengthChosenBeforePlayHoldsAfterTheFirstMove()
    {
        GameScene scene = new GameScene();
        scene.Run("press new game");
        scene.Run("press hard");
        scene.Run("press play");
        scene.Run("click 19");

        // At strength 2 a board scores 25 a disk and 40 a legal move; at strength 1 it counts disks.
        Node node = new Node(GameScene.LiveBoard);
        // Counting disks can never exceed 64, so a value above 64 shows that the hard scoring is
        // still in effect.
        GameScene.LiveBoard.GetComponent<BoardInitialisation>().assignValue(node);
        Assert.True(node.getValue() > 64);
    }

    [Fact]
    public void LeafScoreCountsTheSideThatJustMovedAndLeavesTheSideToMove()
    {
        GameScene scene = new GameScene();
        Board.Set(Layout((27, 'W'), (28, 'B'), (35, 'B'), (36, 'W'), (20, 'W')));
        BoardInitialisation game = GameScene.LiveBoard.GetComponent<BoardInitialisation>();
        Node node = new Node(GameScene.LiveBoard);

        game.assignValue(node);

        // White has 27, 36 and 20, which makes 3; black's 2 disks are not counted.
        Assert.Equal(3, node.getValue());
        // 2 is black in Board.Set's colour coding.
        Assert.Equal(2, game.getColor());
    }
}
