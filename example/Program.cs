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
                case "--device": Host.DeviceUniqueIdentifier = args[i + 1]; break;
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

    /// <summary>
    /// Runs the player loop until LoginStart has its sign-in answer, or the frame limit. The player's
    /// one action on this chain: a new account takes the nickname the dialog offers.
    /// </summary>
    public static bool Run(int frames)
    {
        LoginRandomNameView answered = null;
        return Host.RunUntil(() =>
        {
            LoginRandomNameView[] dialogs = UnityEngine.Object.FindObjectsOfType<LoginRandomNameView>();
            LoginRandomNameView dialog = dialogs.Length > 0 ? dialogs[0] : null;
            if (dialog != null && dialog != answered && !string.IsNullOrEmpty(dialog.playName.text))
            {
                answered = dialog;
                Console.WriteLine("player: takes the nickname " + dialog.playName.text);
                UIEventListener.Get(dialog.login.gameObject).onClick(dialog.login.gameObject);
            }
            return Application.loadedLevelName == "LoginStart" && UserInfos.GetInstance().signInMonth != 0;
        }, frames);
    }

    static void Print(string line)
    {
        if (line.StartsWith("Scene loaded"))
        {
            Console.WriteLine("scene: " + line.Substring(line.IndexOf(':') + 1).Trim());
        }
        else if (line.Contains("receive server response"))
        {
            string[] parts = line.Split(new[] { ' ', '*' }, StringSplitOptions.RemoveEmptyEntries);
            string key = parts[parts.Length - 2] + "_" + parts[parts.Length - 1];
            Type type;
            NetworkSocket.GetInstance().TypeDic.TryGetValue(key, out type);
            Console.WriteLine("answered: " + key + " " + (type == null ? "" : type.Name));
        }
        else if (line.Contains("Exception"))
        {
            Console.WriteLine(line);
        }
    }
}
