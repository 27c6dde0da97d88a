/*
 * Counts lives starting at 3; loseLife lowers the count by one each call, with no floor.
 */
using UnityEngine;
using UnityEngine.UI;
public class LifeKeeper
{
    public static LifeKeeper instance;
    public int m_life;


    public LifeKeeper()
    {
        m_life = 3;
    }

    public void loseLife()
    {
        m_life--;

    }
}
