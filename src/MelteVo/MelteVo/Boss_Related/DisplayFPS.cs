/*
 * Shows an on-screen frame-rate readout that left Ctrl plus the toggle key turns on and off.
 * Update averages per-frame rates over each updateInterval window into fps. OnGUI draws only that
 * last averaged value, so the number changes once per window.
 */
using UnityEngine;

public class DisplayFPS : MonoBehaviour
{
    [Header("FPS Display Settings")]
    [SerializeField] private bool showFPS = true;
    [SerializeField] private KeyCode toggleKey = KeyCode.F;
    [SerializeField] private Color textColor = Color.white;
    [SerializeField] private int fontSize = 24;
    [SerializeField] private float updateInterval = 0.5f;

    private float fps;
    private float deltaTime;
    private float accum = 0f;
    private int frames = 0;
    private float timeLeft;
    private GUIStyle style;
    private Rect rect;

    void Start()
    {
        timeLeft = updateInterval;

        style = new GUIStyle();
        style.alignment = TextAnchor.UpperRight;
        style.normal.textColor = textColor;
        style.fontSize = fontSize;

        rect = new Rect(
            Screen.width - 50,
            10,
            100,
            fontSize + 10
        );
    }

    void Update()
    {
        // The toggle fires only on the frame the key goes down while left Ctrl is held.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(toggleKey))
        {
            showFPS = !showFPS;
        }

        timeLeft -= Time.deltaTime;
        // Each frame adds its rate scaled by timeScale. For example, at 60 frames per second a 0.5
        // s window gathers about 30 samples of 60, and 1800 / 30 gives 60.
        accum += Time.timeScale / Time.deltaTime;
        frames++;

        if (timeLeft <= 0.0)
        {
            fps = accum / frames;
            timeLeft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

    void OnGUI()
    {
        if (!showFPS) return;

        // Update styling in case values changed in inspector
        style.normal.textColor = textColor;

        string text = string.Format("{0:0.} FPS", fps);
        GUI.Label(rect, text, style);
    }

    void OnDisable()
    {
        // Disabling the component makes the readout visible again when it is next enabled.
        showFPS = true;
    }
}
