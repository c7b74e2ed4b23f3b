// Stand-in for the BepInEx mod loader.
using System;
using UnityEngine;

namespace BepInEx;

/// <summary>
/// A plugin.
/// </summary>
public abstract class BaseUnityPlugin : MonoBehaviour
{
}

/// <summary>
/// A plugin's name.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class BepInPlugin : Attribute
{
    public BepInPlugin(string GUID, string Name, string Version)
    {
    }
}
