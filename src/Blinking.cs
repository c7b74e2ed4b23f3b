/*
 * Animates eyelid blinks on a living player's mesh through a blend shape. Update starts DoBlink
 * once the randomly scheduled time passes, and the coroutine raises the weight to 100, holds it,
 * lowers it to 0, then schedules the next blink.
 */
using System.Collections;
using UnityEngine;

public class Blinking : MonoBehaviour
{
    public string blendShapeName = "Blink"; 

    public float minBlinkInterval = 2f;
    public float maxBlinkInterval = 5f;
    public float blinkSpeed = 5000f;
    public GameNetcodeStuff.PlayerControllerB player;
    public SkinnedMeshRenderer skinnedMeshRenderer;

    private bool isBlinking = false;
    private float blinkWeight = 0f;
    private float nextBlinkTime;

    void Start()
    {
        if (skinnedMeshRenderer == null)
        {
            skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();
        }

        nextBlinkTime = Time.time + Random.Range(minBlinkInterval, maxBlinkInterval);
    }

    void Update()
    {
        if (!player.isPlayerDead)
        {
            // The isBlinking check stops a second coroutine from starting while nextBlinkTime
            // still lies in the past during a blink.
            if (Time.time >= nextBlinkTime && !isBlinking)
            {
                StartCoroutine(DoBlink());
            }
        }
    }

    IEnumerator DoBlink()
    {
        isBlinking = true;

        while (blinkWeight < 100f)
        {
            // With the default speed of 5000 and a 0.016 s frame, each frame adds 80, so the
            // weight reads 80 and then clamps to 100 on the second frame.
            blinkWeight += blinkSpeed * Time.deltaTime;
            blinkWeight = Mathf.Clamp(blinkWeight, 0f, 100f);
            skinnedMeshRenderer.SetBlendShapeWeight(skinnedMeshRenderer.sharedMesh.GetBlendShapeIndex(blendShapeName), blinkWeight);
            yield return null;
        }

        yield return new WaitForSeconds(0.1f);

        while (blinkWeight > 0f)
        {
            blinkWeight -= blinkSpeed * Time.deltaTime;
            blinkWeight = Mathf.Clamp(blinkWeight, 0f, 100f);
            skinnedMeshRenderer.SetBlendShapeWeight(skinnedMeshRenderer.sharedMesh.GetBlendShapeIndex(blendShapeName), blinkWeight);
            yield return null;
        }

        isBlinking = false;
        // Rescheduling only after the eye reopens measures each interval from the end of the
        // previous blink.
        nextBlinkTime = Time.time + Random.Range(minBlinkInterval, maxBlinkInterval);
    }
}
