/*
 * Optionally slides the object left each physics step and destroys it when it touches a trigger
 * tagged Destroy.
 */
using UnityEngine;

public class ParatiController : MonoBehaviour
{
    [SerializeField] private bool _isaMover;

    public void FixedUpdate()
    {
        if (!_isaMover)
        {
            return;
        }
        else
        {
            transform.Translate(-0.01f, 0, 0);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Destroy"))
        {
            Destroy(gameObject);
        }
    }
}
