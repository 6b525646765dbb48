/*
 * Each frame counts live Enemy components, and when none remain it spawns a new wave. Every wave
 * also places one powerup, with each spawn at a random x and z within ±9 at height 0.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
    public GameObject enemy;
    private float spawnrange = 9f;
    public int enemycount;
    public int wavenumber = 1;
    public GameObject powerupprefab;
    public int enemytospawn = 1;

    // Start is called before the first frame update
    void Start()
    {
        SpawnWave(1);
    }

    // Update is called once per frame
    void Update()
    {
        enemycount = FindObjectsOfType<Enemy>().Length;

        if (enemycount == 0)
        {
            // A wave takes at least a frame to register, since the new enemies are counted on the
            // next Update.
            SpawnWave(enemytospawn);
        }
    }

    void SpawnWave(int numberOfEnemys)
    {
        for (int i = 0; i < numberOfEnemys; i++)
        {
            Instantiate(enemy, generaterandompos(), enemy.transform.rotation);
        }
        wavenumber++;

        // wavenumber starts at 1 and enemytospawn grows on each even value, so successive waves
        // have 1, 2, 2, 3, 3, 4 enemies.
        if(wavenumber%2 == 0)
            {
            enemytospawn++;
            }
        spawnpowerup();
        
        
    }
    void spawnpowerup()
    {
        Instantiate(powerupprefab, generaterandompos(), powerupprefab.transform.rotation);
    }
    private Vector3 generaterandompos()
    {
        float spawnposx = Random.Range(-spawnrange, spawnrange);
        float spawnposz = Random.Range(-spawnrange, spawnrange);
        return new Vector3(spawnposx, 0, spawnposz);
    }
}
