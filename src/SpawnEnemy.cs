/*
 * Adds frame time to a timer, and once spawnTime has passed and fewer than limit enemies have
 * spawned, instantiates the enemy prefab as a child of this transform. It then sets the spawned
 * object's AnimS typePrefix to one of three letters chosen at random.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{
    public float spawnTime;
    public GameObject enemy;
    public int limit;
    public int count;

    private float timer;

    void Start()
    {
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= spawnTime && count < limit)
        {
            timer = 0f;
            count++;
            Debug.Log("Hello There");

            // The integer Random.Range excludes its upper bound, so only 0 to 2 come back, one for
            // each case.
            int enemyType = Random.Range(0, 3);
            GameObject spawned = Instantiate(enemy, transform);
            switch (enemyType)
            {
                case 0:
                    spawned.GetComponent<AnimS>().typePrefix = "a";
                    break;
                case 1:
                    spawned.GetComponent<AnimS>().typePrefix = "d";
                    break;
                case 2:
                    spawned.GetComponent<AnimS>().typePrefix = "s";
                    break;
            }
        }
    }

    void FixedUpdate()
    {
    }
}
