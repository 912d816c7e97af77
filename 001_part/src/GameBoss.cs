/*
 * Holds the boss state as a lazily created single shared instance, reached through GetInstant;
 * Clean resets the flag, status and call count but leaves bossExitTime unchanged.
 */
using UnityEngine;

public class GameBoss
{
    private static GameBoss boss = null;

    public bool isShowBoss = false;
    public float bossExitTime = 2.5f;
    public BossStatus bossStatus = BossStatus.None;
    public int callBossTimes = 0;

    public static GameBoss GetInstant()
    {
        if (boss == null)
        {
            boss = new GameBoss();
        }

        return boss;
    }

    public void Clean()
    {
        isShowBoss = false;
        bossStatus = BossStatus.None;
        callBossTimes = 0;
    }
}
