/*
 * Turns 2D lights off while they sit outside the camera view. Awake collects the scene's Light2D
 * components once, so lights added later are not handled. A coroutine started in Start rechecks
 * each collected light every updateInterval seconds. Positions are projected with the Cinemachine
 * output camera when a brain exists, and otherwise with the main camera.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Cinemachine;

public class Light2DVisibilityManager : MonoBehaviour
{
    [SerializeField] private Camera mainCamera;
    [SerializeField] private CinemachineVirtualCamera virtualCamera; 
    [SerializeField] private float updateInterval = 0.1f; 
    [SerializeField] private float viewportBuffer = 0.1f; 

    private Light2D[] allLights;
    private CinemachineBrain cinemachineBrain; 

    void Awake()
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }

        cinemachineBrain = mainCamera.GetComponent<CinemachineBrain>();

        allLights = FindObjectsOfType<Light2D>();
    }

    void Start()
    {
        StartCoroutine(UpdateLightVisibilityRoutine());
    }

    private IEnumerator UpdateLightVisibilityRoutine()
    {
        while (true)
        {
            foreach (Light2D light in allLights)
            {
                // Global lights are never toggled.
                if (light == null || light.lightType == Light2D.LightType.Global) continue;

                Vector3 viewportPos = (cinemachineBrain != null ? cinemachineBrain.OutputCamera : mainCamera)
                    .WorldToViewportPoint(light.transform.position);

                bool isInView = IsInViewport(viewportPos, viewportBuffer);

                light.enabled = isInView;
            }

            yield return new WaitForSeconds(updateInterval);
        }
    }

    private bool IsInViewport(Vector3 viewportPos, float buffer)
    {
        if (virtualCamera != null && virtualCamera.m_Lens.Orthographic)
        {
            float orthoSize = virtualCamera.m_Lens.OrthographicSize;
            // The margin grows with the orthographic size, so with a size of 5 the default 0.1
            // becomes 0.05 of the viewport.
            buffer *= orthoSize / 10f;
        }

        // Viewport coordinates run from 0 to 1 across the visible area, so a light counts as in
        // view within that range widened by the margin on every side.
        return viewportPos.x >= -buffer && viewportPos.x <= 1f + buffer &&
               viewportPos.y >= -buffer && viewportPos.y <= 1f + buffer;
    }
}
