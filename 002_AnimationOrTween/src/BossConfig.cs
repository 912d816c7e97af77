/*
 * Single shared store of boss tuning and per-run boss state: a vertical position for each boss
 * type, speeds, a warning distance, depth, the current distance and a camera flag. The private
 * constructor sets the defaults. CleanBossSpeed restores only the speed values and run state,
 * while ClearAll restores everything and drops the cached instance.
 */
using UnityEngine;

public class BossConfig
{
    public float sunBossY { get; set; }
    public float rainCloudsY { get; set; }
    public float nightFrostY { get; set;}
    public float groundPigY { get; set; }

    public int bossWarningDis { get; set; }
    public float normalSpeed { get; set; }
    public float accSpeed { get; set; }
    public float minRacingWithCar { get; set; }
    public float maxBossSpeed { get; set; }
    public float stopTime { get; set; }

    public float changePosition = -49.66f;
    public float testAddSpeed { get; set; }
    public float changeBoss { get; set; }
    public float tempBossVelocity { get; set; }
    public int bossDepth { get; set; }
    public bool isTurnCameraToBoss;
    private BossConfig()
    {
        normalSpeed = 4.966f;
        minRacingWithCar = 7.64f;
        maxBossSpeed = 13.37f;
        stopTime = 5f;
        changeBoss = 0f;
        bossWarningDis = 15;
        bossDepth = 50;

        sunBossY = 3.8f;
        rainCloudsY = 3.6f;
        nightFrostY = 1.405967f;
        groundPigY = -0.6296625f;
    }

    public float bossCurrentDistance;

    /// <summary>
    /// Touches only normalSpeed; ReturnBossNormalSpeed restores the same 4.966 used by the
    /// constructor and both reset methods.
    /// </summary>
    public void SetBossSpeedZero()
    {
        normalSpeed = 0;
    }

    public void ReturnBossNormalSpeed()
    {        
        normalSpeed = 4.966f;
    }

    public void CleanBossSpeed()
    {        
        changePosition = -49.66f;
        normalSpeed = 4.966f;
        minRacingWithCar = 7.64f;
        maxBossSpeed = 13.37f;
        stopTime = 5f;
        bossCurrentDistance = 0f;
        isTurnCameraToBoss = false;
    }


    static BossConfig boss = null;
    public static BossConfig GetInstant()
    {
        if (boss == null)
        {
            boss = new BossConfig();
        }
        return boss;
    }

    public void ClearAll()
    {
        isTurnCameraToBoss = false;
        changePosition = -49.66f;
        bossCurrentDistance = 0f;
        sunBossY = 3.8f;
        rainCloudsY = 3.6f;
        nightFrostY = 1.405967f;
        groundPigY = -0.6296625f;
        // The static reference is cleared here, yet the lines below still reset this object; the
        // next GetInstant builds a new one.
        boss = null;
        normalSpeed = 4.966f;
        minRacingWithCar = 7.64f;
        maxBossSpeed = 13.37f;
        stopTime = 5f;
        changeBoss = 0f;
        bossWarningDis = 15;
        bossDepth = 50;
    }
}
