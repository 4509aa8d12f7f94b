using UnityEngine;

public class CollisionHandlers
{
    /// <summary>
    /// Função que faz o boxCast, usada pra detectar quando o pedroca tá no chão.
    /// Basicamente, ele verifica se o pedrão colidiu em baixo(pq tamos passando lá para baixo) e se o layermask que colidiu é o layermask do chão
    /// </summary>
    public static bool IsGrounded(Collider2D collider, LayerMask groundLayer)
    {
        return Physics2D.BoxCast(collider.bounds.center, collider.bounds.size, 0, Vector2.down, .1f, groundLayer);
    }
}
