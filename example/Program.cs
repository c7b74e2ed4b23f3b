// The host's part: one player per amplitude, the first local; 10 s at 60 frames a second, the last
// player dying after 5.
using System;
using System.Globalization;
using System.Linq;
using Dissonance;
using FortniteModels;
using GameNetcodeStuff;
using UnityEngine;

var round = Host.Start(args.Select(arg => float.Parse(arg, CultureInfo.InvariantCulture)).ToArray());
var shut = new int[args.Length];
for (int second = 1; second <= 10; second++)
{
    for (int frame = 0; frame < 60; frame++)
    {
        MonoBehaviour.RunFrame(1f / 60);
        for (int i = 0; i < args.Length; i++)
        {
            shut[i] += Host.Weight(round, i, "Blink") == 100f ? 1 : 0;
        }
    }
    Console.WriteLine($"{second}s: " + string.Join(" | ", round.allPlayerScripts.Select((player, i) =>
        $"{player.playerUsername} jaw {Host.Weight(round, i, "vrc.v_aa")} eyes shut {shut[i]} frames"
        + (player.isPlayerDead ? $" dead {Host.Weight(round, i, "Dead", true)}" : ""))));
    round.allPlayerScripts[^1].isPlayerDead |= second == 5;
}

/// <summary>
/// The round, a voice per player, and the plugin added as BepInEx would.
/// </summary>
public static class Host
{
    public static StartOfRound Start(params float[] amplitudes)
    {
        var round = new GameObject("StartOfRound").AddComponent<StartOfRound>();
        round.voiceChatModule = new DissonanceComms { LocalPlayerName = "player0" };
        round.allPlayerScripts = new PlayerControllerB[amplitudes.Length];
        for (int i = 0; i < amplitudes.Length; i++)
        {
            round.voiceChatModule.Players.Add(new VoicePlayerState { Name = "player" + i, Amplitude = amplitudes[i], IsSpeaking = amplitudes[i] > 0 });
            round.allPlayerScripts[i] = new GameObject("player" + i).AddComponent<PlayerControllerB>();
            round.allPlayerScripts[i].playerUsername = "player" + i;
        }
        round.localPlayerController = round.allPlayerScripts[0];
        new GameObject("BepInEx_Manager").AddComponent<Plugin>();
        return round;
    }

    /// <summary>
    /// A blend shape's weight on "Body" of a player's model or dead body.
    /// </summary>
    public static float Weight(StartOfRound round, int player, string shape, bool deadBody = false)
    {
        var replacement = round.allPlayerScripts[player].GetComponent<MRHARPYHAZE>();
        var body = (deadBody ? replacement.replacementDeadBody : replacement.replacementModel).transform.Find("Body").GetComponent<SkinnedMeshRenderer>();
        return body.GetBlendShapeWeight(body.sharedMesh.GetBlendShapeIndex(shape));
    }
}
