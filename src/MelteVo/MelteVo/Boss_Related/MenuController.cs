/*
 * While any key or mouse button is held, loads the scene at the configured build index and
 * replaces every open scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    [Header("Scene index to load")]
    [SerializeField] private int sceneToLoad;

    private void Update()
    {
        if (Input.anyKey)
        {
            SceneManager.LoadScene(sceneToLoad, LoadSceneMode.Single);
        }
    }
}
