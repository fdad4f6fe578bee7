// The start program plays the engine's part: it builds the scene, runs the frames with game time
// following the clock between commands, and turns typed commands into taps on the open panel.
using System;
using System.Diagnostics;
using System.Globalization;
using UnityEngine;

Console.WriteLine("commands: play, rate, more, continue, home, replay, an item id (1-14), wait S, quit");
Scene.Build();
Engine.Step(0);
Console.WriteLine(Scene.Show());
Stopwatch clock = Stopwatch.StartNew();
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Engine.Step((float)clock.Elapsed.TotalSeconds);
    clock.Restart();
    if (words.Length == 2 && words[0] == "wait")
    {
        Engine.Step(float.Parse(words[1], CultureInfo.InvariantCulture));
    }
    else if (words.Length == 1 && !Scene.Tap(words[0]))
    {
        Console.WriteLine("nothing to tap: " + words[0]);
    }
    Engine.Step(0);
    Console.WriteLine(Scene.Show());
}
