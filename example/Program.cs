// Starts the game at MainMenu and reads commands, one a line, until the input ends.
using System;
using UnityEngine;

Scenes.Register();
Console.WriteLine("Commands: " + Commands.Help);
Application.LoadLevel("MainMenu");
Engine.Run(Engine.FrameTime);
for (string line; (line = Console.ReadLine()) != null;)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    Commands.Execute(line);
}
