using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds money, lives and round state; other scripts reach it through instance.
/// </summary>
public class TD_Game : MonoBehaviour
{
    public GameObject winnerMenu;
    public GameObject gameOverMenu;

    public static TD_Game instance;

    [SerializeField]
    private int m_money;
    [SerializeField]
    private int m_life;
    [SerializeField]
    private Text lifeCount;
    [SerializeField]
    private Text moneyCount;
    [SerializeField]
    private Text speedText;
    [SerializeField]
    private Text waveInfoText;
    public int round;
    public int enemyCount;
    public bool m_roundStart;
    public bool m_roundStarted;

    [SerializeField]
    private bool m_speedup;

    private void Awake()
    {
        // Set in Awake so others can use it from their Start; the last instance to wake wins.
        instance = this;
    }


    // Start is called before the first frame update
    void Start()
    {
        // Overrides the serialized values with 650 money and 20 lives.
        m_money = 650;
        m_life = 20;
        m_roundStart = false;
        m_speedup = false;
    }

    // Update is called once per frame
    void Update()
    {
        lifeCount.text = m_life.ToString();
        moneyCount.text = "$" + m_money.ToString();

        // Written every frame, so this script owns timeScale while it runs; ChangeTime toggles
        // double speed.
        if (m_speedup) {
            speedText.text = ">>>";
            Time.timeScale = 2;
        }
        else
        {
            speedText.text = ">>";
            Time.timeScale = 1;
        }
        

        // Tracks live enemies and a wave still to spawn; TD_Node opens turret ranges only while
        // this is true.
        if(enemyCount != 0)
        {
            m_roundStarted = true;
        } else
        {
            m_roundStarted = false;
        }

        waveInfoText.text = "Round: " + round.ToString() + " out of 15";
        // Runs after the speed block, so the 0 set here is the value left at frame end.
        if (round == 15 && enemyCount == 0)
        {
            Time.timeScale = 0f;            
            winnerMenu.SetActive(true);
        }
        if (m_life <= 0)
        {
            Time.timeScale = 0f;
            gameOverMenu.SetActive(true);
        }
    }


    public bool getRoundStatus()
    {
        return m_roundStart;
    }

    public int getRoundNumber()
    {
        return round;
    }

    /// <summary>
    /// A new round starts only with no enemies alive; the spawner reads and clears the flag.
    /// The wave to come counts as one enemy until the spawner has spawned all of it.
    /// </summary>
    public void startRound()
    {
        if(enemyCount == 0)
        {
            m_roundStart = true;
            round++;
            enemyCount++;
        }
    }

    public void endRound()
    {
        m_roundStart = false;
    }

    public void ChangeTime()
    {
        m_speedup = !m_speedup;       
    }

    public int CheckMoney()
    {
        return m_money;
    }
    public void EarnMoney(int money)
    {
        m_money = m_money + money;
    }


    /// <summary>
    /// No balance check here; callers compare with CheckMoney first, as TD_Node does.
    /// </summary>
    public void SpendMoney(int money)
    {
        m_money = m_money - money;
    }

    public void LoseLife()
    {
        m_life = m_life - 1;
    }

    public void increaseEnemyCount()
    {
        enemyCount++;
    }

    public void decreaseEnemyCount()
    {
        enemyCount--;
    }
}
