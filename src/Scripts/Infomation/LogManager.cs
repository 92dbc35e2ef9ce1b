using UnityEngine;

// The game's log, written to the engine's console (debug and info as plain lines, then warnings and errors).
public static class LogManager
{
    public static void Log_Debug(object message)
    {
        Debug.Log(message);
    }

    public static void Log_Info(object message)
    {
        Debug.Log(message);
    }

    public static void Log_Warn(object message)
    {
        Debug.LogWarning(message);
    }

    public static void Log_Error(object message)
    {
        Debug.LogError(message);
    }
}
