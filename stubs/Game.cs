// Stand-in for the game: the players and the round.
using Dissonance;
using GameNetcodeStuff;
using UnityEngine;

namespace GameNetcodeStuff
{
    /// <summary>
    /// A player.
    /// </summary>
    public class PlayerControllerB : MonoBehaviour
    {
        public string playerUsername;
        public bool isPlayerDead;
        public VoicePlayerState voicePlayerState;
    }
}

/// <summary>
/// The round.
/// </summary>
public class StartOfRound : MonoBehaviour
{
    public static StartOfRound Instance;
    public DissonanceComms voiceChatModule;
    public PlayerControllerB localPlayerController;
    public PlayerControllerB[] allPlayerScripts;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Gives each remote player its voice by username; the local player's stays null.
    /// </summary>
    public void RefreshPlayerVoicePlaybackObjects()
    {
        foreach (var player in allPlayerScripts)
        {
            if (player != localPlayerController)
            {
                player.voicePlayerState = voiceChatModule.FindPlayer(player.playerUsername);
            }
        }
    }
}
