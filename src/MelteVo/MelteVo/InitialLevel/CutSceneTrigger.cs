/*
 * Plays a cutscene when the player enters the trigger. Player movement is blocked and the health
 * bar hidden until the director reports it has stopped.
 */
using UnityEngine;
using UnityEngine.Playables;

public class CutSceneTrigger : MonoBehaviour
{
    [SerializeField] private PlayableDirector director;
    [SerializeField] private Canvas healthBar;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerController.canMove = false;

            healthBar.gameObject.SetActive(false);

            director.Play();

            // The trigger deactivates itself, so the cutscene cannot start again from this
            // trigger.
            gameObject.SetActive(false);
        }
    }

    public void OnCutsceneFinished()
    {
        PlayerController.canMove = true;

        healthBar.gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        director.stopped += _ => OnCutsceneFinished();
    }

    private void OnDisable()
    {
        director.stopped -= _ => OnCutsceneFinished();
    }
}
