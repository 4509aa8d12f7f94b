using UnityEngine;

/// <summary>
/// Script para animaçaõ do Murro.
/// </summary>
public class MurroController : MonoBehaviour
{
    [SerializeField] private SpriteRenderer _spriteRenderer;
    [SerializeField] public Animator _animator;

    void Update()
    {
    }
}
