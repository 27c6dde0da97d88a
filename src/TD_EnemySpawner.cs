using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TD_EnemySpawner : MonoBehaviour
{
    public TD_Wave[] waves;
    public int enemyCount;
    [SerializeField]
    private List<GameObject> enemyPrefabs; 

    private Transform spawnLocation;
    [SerializeField]
    private float timer;
    [SerializeField]
    private float m_spawndelay = 0.2f;
   

    // Start is called before the first frame update
    void Start()
    {
        spawnLocation = transform;
    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;

        // The flag raised by startRound is cleared in this same frame, so one spawner per scene is
        // the only reader that starts a wave.
        if (TD_Game.instance.getRoundStatus())
        {
            StartCoroutine(SpawnWave());
        }
       
        TD_Game.instance.endRound();
    }




    IEnumerator SpawnWave()
    {
        // Rounds are 1-based, so waves[0] is round 1; TD_Game wins at round 15, so waves needs 15
        // entries.
        TD_Wave wave = waves[TD_Game.instance.getRoundNumber()- 1];
        for(int i = 0; i<wave.countList.Count; i++)
        {
            // countList[i] copies of enemyList[i]; both lists must be the same length.
            for(int j = 0; j<wave.countList[i]; j++)
            {
                SpawnEnemy(wave.enemyList[i]);
                // Counted as each enemy appears; the count startRound took for the wave keeps the
                // round running until the wave is spawned.
                TD_Game.instance.increaseEnemyCount();
                enemyCount++;
                // rate is spawns per second, e.g. rate 2 gives 0.5 s between enemies; rate 0 gives
                // an endless wait.
                yield return new WaitForSeconds(1f / wave.rate);
            }
        }
        TD_Game.instance.decreaseEnemyCount();
    }

    private void SpawnEnemy(GameObject enemy)
    {
        Instantiate(enemy, spawnLocation.position, spawnLocation.rotation);
    }
}
