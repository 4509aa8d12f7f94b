/*
 * Animator parameter names kept as static strings, so every caller sets parameters through one
 * shared spelling.
 */
using UnityEngine;
public class SystemStrings : MonoBehaviour
{
    public static string Jump = "Jump";
    public static string IsGrounded = "IsGrounded";
    public static string IsRunning = "IsRunning";
    public static string Transformed = "Transformed";
    public static string Punch = "Punch";
    public static string dash = "Dash";
}
