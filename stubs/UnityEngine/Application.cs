// Stand-in for the Unity engine's static services (Unity 4.x/5.0 API): Application (scene loading, paths,
// platform, reachability, Quit), Time, Screen, SystemInfo, Input, Debug, and the enums RuntimePlatform,
// NetworkReachability, KeyCode and Space. Device and build values come from the settings in Host; scene
// switches and time are run by Host's player loop.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get { return Host.levelName; } }

        /// The index of loadedLevelName in Host.LevelNames (-1 when it is not listed).
        public static int loadedLevel { get { return Host.LevelNames.IndexOf(Host.levelName); } }

        /// The scene switches at the end of the current frame (the caller's code after this call still runs).
        public static void LoadLevel(string name)
        {
            Host.QueueLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Host.QueueLevelAsync(levelName);
        }

        public static string persistentDataPath
        {
            get
            {
                string p = (Host.PersistentDataPath ?? "").TrimEnd('/', '\\');
                try { if (p.Length > 0) Directory.CreateDirectory(p); }
                catch (IOException) { }
                return p;
            }
        }

        public static string streamingAssetsPath { get { return (Host.StreamingAssetsPath ?? "").TrimEnd('/', '\\'); } }

        public static RuntimePlatform platform { get { return Host.Platform; } }

        public static NetworkReachability internetReachability { get { return Host.InternetReachability; } }

        public static int targetFrameRate
        {
            get { return Host.targetFrameRate; }
            set { Host.targetFrameRate = value; }
        }

        /// Sets Host.QuitRequested; the host decides when to stop.
        public static void Quit()
        {
            Host.QuitRequested = true;
            Host.WriteLog("Application.Quit");
        }
    }

    public static class Time
    {
        /// Game seconds of this frame (Host.FrameStep * timeScale); fixedDeltaTime inside FixedUpdate.
        public static float deltaTime { get { return Host.inFixed ? Host.fixedDeltaTime : Host.deltaTime; } }

        public static float unscaledDeltaTime { get { return Host.unscaledDeltaTime; } }

        public static float smoothDeltaTime { get { return deltaTime; } }

        public static float fixedDeltaTime
        {
            get { return Host.fixedDeltaTime; }
            set { Host.fixedDeltaTime = value; }
        }

        /// Game seconds since the start (scaled).
        public static float time { get { return (float)Host.time; } }

        public static int frameCount { get { return Host.frameCount; } }

        /// Unscaled seconds of the frames run so far (player-loop time, not the wall clock).
        public static float realtimeSinceStartup { get { return (float)Host.realtime; } }

        public static float timeScale
        {
            get { return Host.timeScale; }
            set { Host.timeScale = value < 0f ? 0f : value; }
        }
    }

    public static class Screen
    {
        public static int width { get { return Host.ScreenWidth; } }

        public static int height { get { return Host.ScreenHeight; } }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Host.DeviceUniqueIdentifier; } }

        public static string deviceModel { get { return Host.DeviceModel; } }

        public static string operatingSystem { get { return Host.OperatingSystem; } }
    }

    /// Input as the host sets it for the next frame (Host.MousePosition, MouseButtonsDown, KeysUp).
    public static class Input
    {
        public static Vector3 mousePosition { get { return Host.MousePosition; } }

        public static bool GetMouseButtonDown(int button)
        {
            return Host.MouseButtonsDown.Contains(button);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Host.KeysUp.Contains(key);
        }
    }

    /// Log lines go to Host.LogLines, Console.Out (Host.LogToConsole) and Host.Log; nothing is drawn.
    public static class Debug
    {
        public static void Log(object message)
        {
            Host.WriteLog(Text(message));
        }

        public static void LogWarning(object message)
        {
            Host.WriteLog("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Host.WriteLog("Error: " + Text(message));
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }

        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
    }

    public enum Space
    {
        World = 0,
        Self = 1,
    }
}
