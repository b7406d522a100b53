/*
 * Compile-time name, identifier and version strings describing the plugin.
 */
namespace beldaria;

public static class PluginInfo
{
    public const string PLUGIN_GUID = "beldaria";
    public const string PLUGIN_NAME = "beldaria";
    public const string PLUGIN_VERSION = "1.0.0";
}
