using System;
using UnityEngine;

// The start: builds the scene, shows it, then runs one typed command at a time until quit, the end of
// the input, or the game's own Application.Quit.
GameScene scene = new GameScene();
Console.Write(scene.Picture());
string line;
while (!Application.quitCalled && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (line.Trim().Length == 0)
        continue;
    string refused = scene.Run(line);
    if (refused != null)
        Console.WriteLine(refused);
    else if (!Application.quitCalled)
        Console.Write(scene.Picture());
}
