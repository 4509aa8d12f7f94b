/*
 * Once NPC_Ratoboss.dead is true, plays the director's timeline and deactivates this object, so
 * Update stops and Play is not repeated.
 */
using UnityEngine;
using UnityEngine.Playables;

public class CutSceneManager : MonoBehaviour
{
    [SerializeField] private PlayableDirector director;

    void Update()
    {
        if (NPC_Ratoboss.dead)
        {
            director.Play();
            gameObject.SetActive(false);
        }
    }
}
