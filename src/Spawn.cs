/*
 * After startWait seconds, a coroutine keeps picking a random entry in enemies. It takes that
 * entry's x and y, picks a second entry at random, and clones it there at z 1. Update redraws
 * spawnWait every frame between the least and most wait, and once every entry is null it freezes
 * time and shows winnerMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public GameObject winnerMenu;
    public GameObject[] enemies;
    public Vector3 spawnValues;
    public float spawnWait;
    public float spawnMostWait;
    public float spawnLeastWait;
    public int startWait;
    public bool stop;

    int randEnemy;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Spawner());
    }

    /// <summary>
    /// Destroyed Unity objects compare equal to null, so the entries empty out as enemies are
    /// destroyed. An empty array returns true at once.
    /// </summary>
    bool allEnemiesDestroyed()
    {
        for(int i=0; i< enemies.Length; i++)
        {
            if(enemies[i] != null)
            {
                return false;
            }
        }
        return true;
    }


    // Update is called once per frame
    void Update()
    {
        spawnWait = Random.Range(spawnLeastWait, spawnMostWait);
        if(allEnemiesDestroyed())
        {
            Time.timeScale = 0f;
            winnerMenu.SetActive(true);
        }
    }

    IEnumerator Spawner()
    {
        yield return new WaitForSeconds(startWait);
        while (!stop)
        {
            randEnemy = Random.Range(0, enemies.Length);
            if (enemies[randEnemy] != null)
            {
                // Position and prefab come from two separate draws. If either entry is null, that
                // round spawns nothing but still waits spawnWait.
                Vector3 spawnPosition = new Vector3(enemies[randEnemy].transform.position.x, enemies[randEnemy].transform.position.y, 1f);

                randEnemy = Random.Range(0, enemies.Length);

                if(enemies[randEnemy] != null)
                {
                    Instantiate(enemies[randEnemy], spawnPosition, gameObject.transform.rotation);
                }
                
            }
            
           

            yield return new WaitForSeconds(spawnWait);
        }

    }

}
