using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem.Interactions;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider2D), typeof(Rigidbody2D))]
/// <summary>
/// Script referente ao pedro e suas ações, como: dash e morte.
/// </summary>
public class PlayerController : MonoBehaviour
{
    [Header("Player Physics")]
    [Tooltip("Alguns atributos do pedroca")]

    [SerializeField] private int maxHealth = 3;
    [Header("Peso Text")]
    /// <summary>
    /// Texto da GUI que mostra o PesoCounter
    /// </summary>
    [Tooltip("Gameobject responsável por mostrar o pesoCount")]
    [SerializeField] private Text pesoText;
    [SerializeField] float movSpeed;
    [SerializeField] float jumpPower;
    public static int PesoCounter { get; private set; }

    float coyoteTimeCounter;
    readonly float coyoteTime = .2f;

    bool isLadder;
    bool isClimbing;

    public static bool Alive { get; set; }
    public static bool Won { get; set; }

    PlayerInput playerInput;
    LayerMask groundLayer;
    BoxCollider2D collider2d;
    Rigidbody2D rigidBody2d;

    public Vector2 MoveInput { get; private set; }

    [Header("Dash settings")]
    [SerializeField] int dashPower = 20;
    [SerializeField] float dashDuration = .2f;
    bool canDash = true;

    [Header("Health Bar")]
    [SerializeField] private HealthBar healthBar;
    public static int currentHealth { get; private set; }

    public static bool canMove { get; set; }


    private void Awake()
    {
        collider2d = GetComponent<BoxCollider2D>();
        rigidBody2d = GetComponent<Rigidbody2D>();

        groundLayer = LayerMask.GetMask("GroundLayer");

        healthBar.SetMaxHealth(maxHealth);

        QualitySettings.vSyncCount = 0;

        //dá o valor 75 para o cap de FPS
        Application.targetFrameRate = 75;

        //esconde o cursor
        Cursor.visible = false;

        //variável principal para usar os inputs
        playerInput = new PlayerInput();

        // ativa os controles
        playerInput.Player.Enable();
    }

    void Start()
    {
        canDash = true;
        Alive = true;
        maxHealth = 3;
        currentHealth = maxHealth;
        Won = false;
        PesoCounter = 0;
        canMove = true;
    }

    private void FixedUpdate()
    {
        if (!canDash) return;
        //aqui ele corrige qualquer problema de movimento do pedro forçando a velocidade dele a ser 0
        if (!canMove) 
        {
            rigidBody2d.velocity = new Vector2(0, 0);
            rigidBody2d.angularVelocity = 0;
            return; 
        }

        // Move o pedro
        rigidBody2d.velocity = new Vector2(MoveInput.x * movSpeed, rigidBody2d.velocity.y);

        // Faz o pedro subir
        if (isClimbing) rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, movSpeed);
    }

    private void Update()
    {
        if (!canDash) return;
        if (!canMove)
        {
            rigidBody2d.velocity = new Vector2(0, 0);
            rigidBody2d.angularVelocity = 0;
            return;
        }

        //atualiza o contador de peso na gui
        pesoText.text = PesoCounter.ToString();

        // Id da ação de walk
        MoveInput = playerInput.Player.Move.ReadValue<Vector2>();

        // Cayote time para dar um pulinho no pedro :)
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer))
        {
            coyoteTimeCounter = coyoteTime;
        }
        else
        {
            coyoteTimeCounter -= Time.deltaTime;
        }
        // Tinha um nome melhor que o coyoteTimeCounter... (jumpTime)
        if (Input.GetButtonDown(SystemStrings.Jump) && coyoteTimeCounter > 0.0f)
        {
            rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, jumpPower);
        }

        // Recorta o pulo do pedro quando deixamos de apertar, antes estava no Canceled
        if (Input.GetButtonUp(SystemStrings.Jump) && rigidBody2d.velocity.y > 0)
        {
            rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, rigidBody2d.velocity.y * .5f);
            coyoteTimeCounter = 0;
        }

        // Dash
        if (Input.GetKeyDown(KeyCode.Q) && canDash)
        {
            StartCoroutine(Dash());
        }

        // subiiiiiiir pedroooooooo. Verifica se existe escada e se o jogador apertou para cima 
        if (isLadder && (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))) isClimbing = true;
        else isClimbing = false;
    }

    IEnumerator Dash()
    {
        // Desativa o dash inicial até a contagem da corrotina ser finalizada
        canDash = false;

        //aplica a velocidade do dash na direção do movimento
        rigidBody2d.velocity = new Vector2(MoveInput.x * dashPower, rigidBody2d.velocity.y);

        yield return new WaitForSeconds(dashDuration);

        // ativa novamente
        canDash = true;
    }
    /// <summary>
    /// Método de combate de parada de movimento que foi adicionada nas animações. 
    /// Tornei público para acessar via NPC Ratoboss
    /// </summary>
    public void ResetPlayerVelocity()
    {
        rigidBody2d.velocity = new Vector2(0, 0);
    }

    public static void TakeDamage()
    {
        currentHealth -= 1;
        if (currentHealth == 0)
        {
            Die();
        }
    }

    /// <summary>
    /// Método de combate. 
    /// Tornei público para acessar via NPC Ratoboss
    /// </summary>
    public static void Die()
    {
        Alive = false;
        SceneManager.LoadScene(0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Peso"))
        {
            PesoCounter++;
            Destroy(collision.gameObject);
        }

        if (collision.CompareTag("Escada"))
        {
            isLadder = true;
        }

        if (collision.CompareTag("Morte"))
        {
            Die();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Escada"))
        {
            isLadder = false;
            isClimbing = false;
        }
    }
    private void OnDestroy()
    {
        // desativa o controle
        playerInput.Player.Disable();
    }
}
