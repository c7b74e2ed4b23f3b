/*
 * Opens a mesh's jaw blend shape in step with a player's voice. Once the voice chat module exists,
 * Update fetches the voice state through init if it is missing, then sets the shape weight each
 * frame from speech amplitude, or to zero when the player is silent or dead.
 */
using UnityEngine;
using Dissonance;
using GameNetcodeStuff;


public class JawMovement : MonoBehaviour
{
    public float maxJawOpening = 100f;

    public float sensitivity = 1000f;

    public PlayerControllerB player;
    public SkinnedMeshRenderer skinnedMeshRenderer;

    public string blendShapeName = "vrc.v_aa"; 
    protected VoicePlayerState voice;

    public void Start()
    {
        if (skinnedMeshRenderer == null)
        {
            skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        }
    }

    void Update()
    {
        if (StartOfRound.Instance.voiceChatModule != null )
        {
            if (voice == null)
            {
                init();
            }

            if (voice != null)
            {
                float currentJawOpening = 0f;
                
                if (voice.IsSpeaking)
                {
                    if (player.isPlayerDead == false)
                    {
                        // Amplitude is scaled and capped. With sensitivity 1000, an amplitude of
                        // 0.05 gives 50, and 0.2 caps at 100.
                        currentJawOpening = Mathf.Clamp(voice.Amplitude * sensitivity, 0f, maxJawOpening);
                    }
                    else
                    {
                        currentJawOpening = 0f;
                    }
                }

                skinnedMeshRenderer.SetBlendShapeWeight(skinnedMeshRenderer.sharedMesh.GetBlendShapeIndex(blendShapeName), currentJawOpening);
            }
        }
    }

    public void init()
    {
        StartOfRound.Instance.RefreshPlayerVoicePlaybackObjects();
        voice = player.voicePlayerState;

        // When the local player has no voicePlayerState, it is looked up in the voice chat module
        // by the local player name.
        if (voice == null && player == StartOfRound.Instance.localPlayerController)
        {
            voice = StartOfRound.Instance.voiceChatModule.FindPlayer(StartOfRound.Instance.voiceChatModule.LocalPlayerName);
        }
    }
}
