using UnityEngine;

/// <summary>
/// The game's logger, written over UnityEngine.Debug.
/// </summary>
public class GLogger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}

namespace Glogger
{
    /// <summary>
    /// The same logger under its namespace name, as PublicGameObjectMediator calls it.
    /// </summary>
    public static class GLogger
    {
        public static void Log(object message)
        {
            global::GLogger.Log(message);
        }

        public static void LogWarning(object message)
        {
            global::GLogger.LogWarning(message);
        }

        public static void LogError(object message)
        {
            global::GLogger.LogError(message);
        }
    }
}
