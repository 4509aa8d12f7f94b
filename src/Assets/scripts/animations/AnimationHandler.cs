using UnityEngine;
/// <summary>
/// Script que gerencia as animações do pedrão.
/// </summary>
[RequireComponent(typeof(Collider2D), typeof(Animator), typeof(SpriteRenderer))]
[RequireComponent(typeof(PlayerController))]
public class AnimationHandler : MonoBehaviour
{
    private LayerMask groundLayer;

    // referências usadas
    private Collider2D collider2d;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private PlayerController playerController;


    private bool transformed;

    //movimento
    private float moveInput;
    void Awake()
    {
        groundLayer = LayerMask.GetMask("GroundLayer");

        playerController = GetComponent<PlayerController>();
        collider2d = GetComponent<BoxCollider2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        moveInput = playerController.MoveInput.x;
        //variavel que checa se o pedro esta tranformado, chama as animações necessárias para o murro e dash acontecerem
        if (PlayerController.PesoCounter == 8) transformed = true;
        else transformed = false;

        if(Input.GetKeyUp(KeyCode.E))
        {
            animator.SetTrigger(SystemStrings.Punch);
        }
        if (transformed)
        {
            animator.SetBool(SystemStrings.Transformed, true);
        }
        else
        {
            animator.SetBool(SystemStrings.Transformed, false);
        }

        //se ta grudado no chao, é isso mesmo
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer))
        {
            animator.SetBool(SystemStrings.IsGrounded, true);
        }
        else
        {
            animator.SetBool(SystemStrings.IsGrounded, false);
        }

        //lógica pra qnd ele anda o player é flipado pro lado correspondente
        switch (moveInput)
        {
            case > 0.1f:
                spriteRenderer.flipX = false;
                animator.SetBool(SystemStrings.IsRunning, true);
                break;
            case < -0.1f:
                spriteRenderer.flipX = true;
                animator.SetBool(SystemStrings.IsRunning, true);
                break;
            default:
                animator.SetBool(SystemStrings.IsRunning, false);
                break;
        }


        //mesma lógica usada pra checar se tá grudado no chao
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer) && Input.GetButtonDown("Jump"))
        {
            animator.SetBool(SystemStrings.Jump, true);
        }
        else
        {
            animator.SetBool(SystemStrings.Jump, false);
        }
    }

}
