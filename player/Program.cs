// The start: does the host's part for the game's scripts. It registers the scenes and the
// resources they load, opens MainMenu and runs 60 frames a second of real time, taking commands
// (see Commands.cs) one a line from the file named on the command line, or from standard input.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;

        Persistent.RegisterResources();
        MainMenuScene.Register();
        MapMenuScene.Register();
        InGameScene.Register();

        SceneManager.LoadScene("MainMenu");
        return new Commands(input, args.Length > 0).Run();
    }
}
