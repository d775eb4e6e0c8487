using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads and sets the live board as 64 characters (B black, W white, . empty; * a green cell when read
/// with highlights), and works out Othello's rules independently of the game, to check it against.
/// </summary>
static class Board
{
    public static string State(GameScene scene) => new string(Enumerable.Range(0, 64).Select(scene.Symbol).ToArray());

    public static string Disks(GameScene scene) => State(scene).Replace('*', '.');

    public static int[] Green(GameScene scene) => Enumerable.Range(0, 64).Where(i => scene.Symbol(i) == '*').ToArray();

    /// <summary>Puts the position on the live board's cells, with no cell highlighted.</summary>
    public static void Set(string layout)
    {
        Transform board = GameScene.LiveBoard.transform;
        for (int i = 0; i < 64; i++)
        {
            CellBehaviour cell = board.GetChild(i).GetComponent<CellBehaviour>();
            int color = layout[i] == 'W' ? 1 : layout[i] == 'B' ? 2 : 0;
            cell.destroyChilds();
            cell.spawnADisk(color, i);
            cell.setColor(color);
            cell.setTaken(color != 0);
            cell.GetComponent<Renderer>().material.color = Color.white;
        }
    }

    public static List<int> Flips(string disks, int index, char side)
    {
        List<int> flips = new List<int>();
        if (disks[index] != '.')
            return flips;
        char other = side == 'B' ? 'W' : 'B';
        for (int dr = -1; dr <= 1; dr++)
            for (int dc = -1; dc <= 1; dc++)
            {
                List<int> run = new List<int>();
                int r = index / 8 + dr, c = index % 8 + dc;
                for (; r >= 0 && r < 8 && c >= 0 && c < 8 && disks[r * 8 + c] == other; r += dr, c += dc)
                    run.Add(r * 8 + c);
                if (run.Count > 0 && r >= 0 && r < 8 && c >= 0 && c < 8 && disks[r * 8 + c] == side)
                    flips.AddRange(run);
            }
        return flips;
    }

    public static int[] Moves(string disks, char side) => Enumerable.Range(0, 64).Where(i => Flips(disks, i, side).Count > 0).ToArray();

    public static string Play(string disks, int index, char side)
    {
        char[] after = disks.ToCharArray();
        foreach (int i in Flips(disks, index, side).Append(index))
            after[i] = side;
        return new string(after);
    }
}
