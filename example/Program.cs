// The start: builds the example scene, then plays one command a line from standard input until it
// ends, printing a status line after each.
using System;

var scene = ExampleScene.Load();
Console.WriteLine(scene.Status());
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    Console.WriteLine(scene.Command(line.Trim()) ?? scene.Status());
}
