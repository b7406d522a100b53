/*
 * Holds one BepInEx log source; Initialize must run before Log or LogError, which both use that
 * source.
 */
using BepInEx.Logging;

namespace beldaria;

internal static class logger
{
    private static ManualLogSource source;

    public static void Initialize(string name)
    {
        source = Logger.CreateLogSource(name);
    }

    public static void Log(object data)
    {
        source.LogInfo(data);
    }

    public static void LogError(object data)
    {
        source.LogError(data);
    }
}
