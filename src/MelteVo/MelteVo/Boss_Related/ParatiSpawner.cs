/*
 * Spawns a copy of the parati prefab at the spawner's position every ten seconds, starting ten
 * seconds after load.
 */
using UnityEngine;

public class ParatiSpawner : MonoBehaviour
{
    [SerializeField] private GameObject parati;
    private float spawnRate = 10f;

    void Update()
    {
        spawnRate -= Time.deltaTime;
        if (spawnRate <= 0)
        {
            Instantiate(parati, transform.position, Quaternion.identity);
            spawnRate = 10f;
        }
    }
}
