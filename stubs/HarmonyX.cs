// Stand-in for the one HarmonyX member the plugin calls that Lib.Harmony lacks, handed on to Lib.Harmony.
using System;

namespace HarmonyLib
{
    public static class HarmonyX
    {
        public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
    }
}
