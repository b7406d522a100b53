// Stand-in for the mod loader (BepInEx, BepInEx.Logging): the plugin attribute, the plugin's base class and its log.
using System;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public class PluginInfo
    {
        public string Location { get; internal set; }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        // The loader sets Location to the path of the dll that it loaded the plugin from.
        protected BaseUnityPlugin() => Info = new PluginInfo { Location = GetType().Assembly.Location };
        public PluginInfo Info { get; }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public ManualLogSource(string sourceName) => SourceName = sourceName;
        public string SourceName { get; }
        public void LogInfo(object data) => Console.WriteLine($"[Info :{SourceName}] {data}");
        public void LogError(object data) => Console.WriteLine($"[Error:{SourceName}] {data}");
    }

    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }
}
