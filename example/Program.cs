// The host's part for the start chain: plays the Unity player (boot scene, player loop, scene and
// prefab contents) against the server stand-in on this machine, and prints each scene it enters and
// each message sent and answered.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int tcp = CoreConstant.PORT, http = 47180, frames = 3000;
        string data = "data", persistent = Path.Combine(Path.GetTempPath(), "game-persistent-" + Guid.NewGuid().ToString("N"));
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--tcp": tcp = int.Parse(args[i + 1]); break;
                case "--http": http = int.Parse(args[i + 1]); break;
                case "--data": data = args[i + 1]; break;
                case "--frames": frames = int.Parse(args[i + 1]); break;
                case "--persistent": persistent = args[i + 1]; break;
            }
        }
        Host.LogToConsole = false;
        Host.Log = Print;
        Scenes.Install(Path.GetFullPath(data), persistent, tcp, http);
        Scenes.Boot();
        bool reached = Run(frames);
        Console.WriteLine(reached ? "reached LoginStart" : "stopped after " + frames + " frames in " + Application.loadedLevelName);
        return reached ? 0 : 1;
    }

    /// <summary>Runs the player loop until LoginStart has answered its sign-in request, or the frame limit.</summary>
    public static bool Run(int frames)
    {
        return Host.RunUntil(() => Application.loadedLevelName == "LoginStart" && UserInfos.GetInstance().signInMonth != 0, frames);
    }

    static void Print(string line)
    {
        if (line.StartsWith("Scene loaded") || line.Contains("Exception") || line.StartsWith("[net]"))
        {
            Console.WriteLine(line);
        }
    }
}
