/*
 * Shakes a Cinemachine virtual camera by moving its transform around a saved rest position.
 * TriggerShake, called directly or through the preset methods, sets the intensity and the timer.
 * Update counts the timer down, scales the intensity by the decay curve and calls Apply2DShake
 * until StopShake puts the camera back. Start must run before any trigger, since it caches the
 * camera and player transforms.
 */
using UnityEngine;
using Cinemachine;

public class CinemachineScreenShake : MonoBehaviour
{
    [Header("Shake Settings")]
    [SerializeField] private float shakeDuration = 0.3f;
    [SerializeField] private float maxShakeIntensity = 1.5f;
    [SerializeField] private AnimationCurve shakeDecayCurve = AnimationCurve.EaseInOut(0, 1, 1, 0);

    [Header("2D Configuration")]
    [SerializeField] private bool shakeX = true;
    [SerializeField] private bool shakeY = true;
    [SerializeField] private float minShakeDistance = 5f;

    private CinemachineBasicMultiChannelPerlin noise;
    private float shakeTimer;
    private float currentIntensity;
    private Vector3 originalPosition;
    private Transform playerTransform;
    private Transform cameraTransform;
    void Start()
    {
        CinemachineVirtualCamera virtualCam = GetComponent<CinemachineVirtualCamera>();
        noise = virtualCam.GetCinemachineComponent<CinemachineBasicMultiChannelPerlin>();

        if (noise == null)
        {
            noise = virtualCam.AddCinemachineComponent<CinemachineBasicMultiChannelPerlin>();
        }

        // The Perlin channel is muted, so all visible shake comes from the transform offset.
        noise.m_AmplitudeGain = 0f;
        noise.m_FrequencyGain = 0f;

        cameraTransform = virtualCam.transform;
        originalPosition = cameraTransform.position;
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {
        if (shakeTimer > 0)
        {
            shakeTimer -= Time.deltaTime;
            // Progress runs from 0 to 1. With duration 0.3 and 0.15 left it is 0.5, which the
            // default curve maps to half of maxShakeIntensity.
            float decayProgress = 1f - (shakeTimer / shakeDuration);
            currentIntensity = maxShakeIntensity * shakeDecayCurve.Evaluate(decayProgress);

            Apply2DShake();

            if (shakeTimer <= 0)
            {
                StopShake();
            }
        }
    }

    private void Apply2DShake()
    {
        Vector3 playerPos = playerTransform.position;
        playerPos.z = cameraTransform.position.z;
        float distance = Vector3.Distance(cameraTransform.position, playerPos);
        // Matching z makes this a 2D distance. With minShakeDistance 5, a player 2 units away
        // gives a factor of 0.6, and 5 or more gives no shake.
        float distanceFactor = Mathf.Clamp01(1f - (distance / minShakeDistance));

        float finalIntensity = currentIntensity * distanceFactor;

        Vector3 shakeOffset = Vector3.zero;

        if (shakeX)
        {
            shakeOffset.x = (Mathf.PerlinNoise(Time.time * 10f, 0f) * 2f - 1f);
        }

        if (shakeY)
        {
            shakeOffset.y = (Mathf.PerlinNoise(0f, Time.time * 10f) * 2f - 1f);
        }

        // Normalizing keeps only the direction, so the offset length equals finalIntensity. With
        // both axes off it stays zero.
        shakeOffset = shakeOffset.normalized * finalIntensity;

        cameraTransform.position = originalPosition + shakeOffset;
    }

    public void TriggerShake(float intensity, float duration)
    {
        // The rest position is captured only when idle, so an overlapping trigger never saves a
        // position that is already shaken.
        if (shakeTimer <= 0)
            originalPosition = cameraTransform.position;
        maxShakeIntensity = intensity;
        shakeDuration = duration;
        shakeTimer = duration;
        currentIntensity = intensity;
    }

    public void StopShake()
    {
        shakeTimer = 0f;
        cameraTransform.position = originalPosition;
    }

    public void PlayerLandShake(float landingForce)
    {
        float intensity = Mathf.Clamp(landingForce * 0.2f, 0.3f, 1.5f);
        TriggerShake(intensity, 0.2f);
    }

    public void EnemyDeathShake(Vector3 deathPosition)
    {
        float distance = Vector3.Distance(playerTransform.position, deathPosition);
        // A distance of 3 gives 1.0. Closer deaths rise to the cap of 2, and a zero distance
        // yields infinity, which is also clamped to 2.
        float intensity = Mathf.Clamp(3.0f / distance, 0.5f, 2f);
        TriggerShake(intensity, 0.3f);
    }

    public void BossHitShake()
    {
        TriggerShake(1.8f, 0.4f);
    }
}
