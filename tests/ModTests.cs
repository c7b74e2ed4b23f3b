using FortniteModels;
using UnityEngine;
using Xunit;

/// <summary>
/// The mod's jobs through the example's host side; one class, as the stand-ins keep static state.
/// </summary>
public class ModTests
{
    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            MonoBehaviour.RunFrame(1f / 60);
        }
    }

    [Fact]
    public void PluginLoadsTheBundleOnceAndGivesPlayersTheModelWithItsScripts()
    {
        // The bundle is static and outlives each test, so it is cleared to watch this start load
        // it.
        Assets.MainAssetBundle = null;
        var player = Host.Start(0f).allPlayerScripts[0];
        var bundle = Assets.MainAssetBundle;
        // A second call must keep the bundle already loaded, not load another.
        Assets.PopulateAssets();
        Assert.Same(bundle, Assets.MainAssetBundle);
        Frames(1);
        var body = player.GetComponent<MRHARPYHAZE>().replacementModel.transform.Find("Body");
        Assert.Same(player, body.GetComponent<JawMovement>().player);
        Assert.Same(player, body.GetComponent<Blinking>().player);
    }

    [Fact]
    public void JawFollowsTheVoiceClampedAndClosesWhenSilentOrDead()
    {
        // Weights are the level times 1000, capped at 100: 0.05 gives 50 and 0.2 gives 100.
        var round = Host.Start(0.05f, 0.03f, 0.2f, 0.03f, 0.03f);
        round.voiceChatModule.Players[3].IsSpeaking = false;
        var late = round.voiceChatModule.Players[4];
        // Player 4 has no voice entry for these frames, so its jaw must stay shut until it is
        // added back.
        round.voiceChatModule.Players.Remove(late);
        Frames(2);
        Assert.Null(round.allPlayerScripts[0].voicePlayerState);
        Assert.Equal(50f, Host.Weight(round, 0, "vrc.v_aa"));
        Assert.Equal(30f, Host.Weight(round, 1, "vrc.v_aa"));
        Assert.Equal(100f, Host.Weight(round, 2, "vrc.v_aa"));
        Assert.Equal(0f, Host.Weight(round, 3, "vrc.v_aa"));
        Assert.Equal(0f, Host.Weight(round, 4, "vrc.v_aa"));
        round.voiceChatModule.Players.Add(late);
        round.allPlayerScripts[2].isPlayerDead = true;
        Frames(1);
        Assert.Equal(30f, Host.Weight(round, 4, "vrc.v_aa"));
        Assert.Equal(0f, Host.Weight(round, 2, "vrc.v_aa"));
    }

    [Fact]
    public void AliveEyesCloseAndReopenAndDeadOnesNeverBlink()
    {
        var round = Host.Start(0f, 0f);
        round.allPlayerScripts[1].isPlayerDead = true;
        bool shut = false, reopened = false;
        // 360 frames of 1/60 s give six seconds for at least one full blink.
        for (int frame = 0; frame < 360; frame++)
        {
            Frames(1);
            float weight = Host.Weight(round, 0, "Blink");
            // Checked before shut is updated, so one frame cannot count as both closing and
            // reopening.
            reopened |= shut && weight == 0f;
            shut |= weight == 100f;
            Assert.Equal(0f, Host.Weight(round, 1, "Blink"));
        }
        Assert.True(reopened);
    }

    [Fact]
    public void DeadBodyGetsTheDeadExpression()
    {
        var round = Host.Start(0f);
        // The player is seen alive for one frame before it dies.
        Frames(1);
        round.allPlayerScripts[0].isPlayerDead = true;
        Frames(1);
        Assert.Equal(100f, Host.Weight(round, 0, "Dead", true));
    }
}
