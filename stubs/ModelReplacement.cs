// Stand-in for the ModelReplacementAPI mod: body replacements and the default one.
using System;
using GameNetcodeStuff;
using UnityEngine;

namespace ModelReplacement;

/// <summary>
/// A player's body model, and its copy once the player dies.
/// </summary>
public abstract class BodyReplacementBase : MonoBehaviour
{
    public PlayerControllerB controller;
    public GameObject replacementModel;
    public GameObject replacementDeadBody;

    protected abstract GameObject LoadAssetsAndReturnModel();

    protected virtual void AddModelScripts()
    {
    }

    protected virtual void OnDeath()
    {
    }

    private void Awake()
    {
        controller = GetComponent<PlayerControllerB>();
        replacementModel = LoadAssetsAndReturnModel();
        AddModelScripts();
    }

    private void Update()
    {
        if (controller.isPlayerDead && replacementDeadBody == null)
        {
            replacementDeadBody = LoadAssetsAndReturnModel();
            OnDeath();
        }
    }
}

/// <summary>
/// Registers body replacements.
/// </summary>
public static class ModelReplacementAPI
{
    private static Type defaultReplacement;

    public static void RegisterModelReplacementDefault(Type type)
    {
        if (defaultReplacement == null)
        {
            new GameObject("ModelReplacementAPI").AddComponent<PlayerUpdatePatch>();
        }
        defaultReplacement = type;
    }

    /// <summary>
    /// Gives each player without one the default replacement, as the mod's patch does.
    /// </summary>
    private class PlayerUpdatePatch : MonoBehaviour
    {
        private void Update()
        {
            foreach (var player in StartOfRound.Instance.allPlayerScripts)
            {
                if (player.GetComponent<BodyReplacementBase>() == null)
                {
                    player.gameObject.AddComponent(defaultReplacement);
                }
            }
        }
    }
}
