// Stand-in for the game's classes that the plugin patches: plain bodies, kept from inlining so that the patches run.
using System.Runtime.CompilerServices;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake() { }
}

public class StartOfRound : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start() { }
}

public class MouthDogAI : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void KillPlayer() { }
}

// The plugin imports this namespace and uses none of its types.
namespace GameNetcodeStuff
{
    internal static class Namespace { }
}
