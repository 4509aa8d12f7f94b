using UnityEngine;

/// <summary>
/// Esse é o script admin do NPC.
/// </summary>
public abstract class NPC : MonoBehaviour, Iinteractable
{
    [Header("Interact Sprite")]
    [Tooltip("Sprite")]
    [SerializeField] private SpriteRenderer _interactSprite;
    /// <summary>
    /// Interaction distance mede a distancia da interação do player e do NPC.
    /// </summary>
    [Header("Interact Distance")]
    [Tooltip("Distance that triggers the interaction possibility")]
    [SerializeField] private int _interactDistance = 3;
    private Transform _playerTransform;
    private bool _isWithinInteractDistance { get; set; }

    private PlayerController _playerController;

    private void Awake()
    {
        _playerTransform = GameObject.FindWithTag("Player").transform;

        _playerController = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
    }

    private void FixedUpdate()
    {
        _isWithinInteractDistance = IsWithinInteractDistance();

        //Se o sprite estiver ativo E o player nao estiver na distancia de interação, desativa o sprite.
        if (_interactSprite.gameObject.activeSelf && !_isWithinInteractDistance)
        {
            _interactSprite.gameObject.SetActive(false);
        }
        //Se o sprite estiver desativado E o player estiver na distancia de interação, ativa o sprite.
        if(!_interactSprite.gameObject.activeSelf && _isWithinInteractDistance)
        {
            _interactSprite.gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// Essa função verifica e retorna se o player está ou nao na distancia de interação.
    /// </summary>
    private bool IsWithinInteractDistance()
    {
       return Vector2.Distance(_playerTransform.position, transform.position) < _interactDistance;
    }
    /// <summary>
    /// Isso aqui vai ser importante, cada NPC tem uma interação diferente. Essas interações são configuradas por classe(Ex: placaScript)
    /// </summary>
    public abstract bool Interact();

    /// <summary>
    /// Isso aqui basicamente verifica se a tecla está sendo apertada. Se estiver sendo apertada E o player de fato estiver na distancia de interação, ELE INTERAGE COM O NPC! Muito misterioso não?
    /// </summary>
    private void Update()
    {
        
        if (Input.GetKeyUp(KeyCode.F))
        {
            if(_isWithinInteractDistance)
            {
                Interact();
            }
        }
    }
}
