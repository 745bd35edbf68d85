/*
 * Shakes the camera around the position it had at Awake. StartShake sets the size of the shake and
 * cancels any fade, and StopShakeSmoothly then picks a fade rate from that size. Each Update moves
 * x and y by a random amount up to the current size, shrinks the size, and puts the camera back at
 * rest once the size reaches zero.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static CameraShake Instance;

    private Vector3 restPosition;
    private float intensity;
    private float fadePerSecond;

    void Awake()
    {
        Instance = this;
        restPosition = transform.localPosition;
    }

    public void StartShake(float intensity)
    {
        this.intensity = intensity;
        fadePerSecond = 0f;
    }

    public void StopShakeSmoothly(float fadeTime)
    {
        // For example, a size of 0.15 and a fadeTime of 2 give 0.075 per second, which is about
        // 120 frames of 1/60 s.
        fadePerSecond = intensity / fadeTime;
    }

    void Update()
    {
        if (intensity <= 0f) return;

        intensity -= fadePerSecond * Time.deltaTime;
        if (intensity > 0f)
            transform.localPosition = new Vector3(restPosition.x + Random.Range(-intensity, intensity), restPosition.y + Random.Range(-intensity, intensity), restPosition.z);
        else
            transform.localPosition = restPosition;
    }
}
