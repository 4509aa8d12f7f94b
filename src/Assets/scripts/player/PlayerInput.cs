/*
 * Builds one Move action that turns held keys into a 2D movement vector through two 2DVector
 * composites, one on W, A, S and D and one on the arrow keys. Callers reach it through Player.Move
 * and must call Player.Enable first, since a disabled action reads as zero.
 */
using UnityEngine.InputSystem;

/// <summary>
/// Controles do pedro (Input System): o mapa Player com a ação Move, WASD e setas.
/// </summary>
public class PlayerInput
{
    public PlayerActions Player { get; } = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Move { get; } = new InputAction("Move");

        public PlayerActions()
        {
            Move.AddCompositeBinding("2DVector")
                .With("Up", "<Keyboard>/w")
                .With("Down", "<Keyboard>/s")
                .With("Left", "<Keyboard>/a")
                .With("Right", "<Keyboard>/d");
            Move.AddCompositeBinding("2DVector")
                .With("Up", "<Keyboard>/upArrow")
                .With("Down", "<Keyboard>/downArrow")
                .With("Left", "<Keyboard>/leftArrow")
                .With("Right", "<Keyboard>/rightArrow");
        }

        public void Enable() => Move.Enable();
        public void Disable() => Move.Disable();
    }
}
