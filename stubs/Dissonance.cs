// Stand-in for the Dissonance voice chat: voices set by the host as a microphone would.
using System.Collections.Generic;

namespace Dissonance;

/// <summary>
/// One player's voice.
/// </summary>
public class VoicePlayerState
{
    public string Name { get; set; }

    public bool IsSpeaking { get; set; }

    public float Amplitude { get; set; }
}

/// <summary>
/// The voice chat.
/// </summary>
public class DissonanceComms
{
    public string LocalPlayerName { get; set; }

    public List<VoicePlayerState> Players { get; } = new();

    public VoicePlayerState FindPlayer(string playerId) => Players.Find(player => player.Name == playerId);
}
