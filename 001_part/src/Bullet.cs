/*
 * Pooled projectile that homes on the object tagged BulletHitPosition at a fixed speed; once
 * within 0.5 units it sets the HitBoss animator flag and returns itself to ItemPool 0.8 seconds
 * later. It also returns itself at once while TempValue's willOver or CarConfig's isMidScene is
 * set, and on every 40th frame if it has dropped more than 20 units below the main camera. Move
 * starts a short iTween grow that chains into scalePingPong.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	private Animator anim;
	private Vector3 sunCloudPosition;
    Vector3 amount;
    Transform transSunBoss;
	/// <summary>
	/// Guards the hit branch so the delayed recovery is scheduled only once per flight; every
	/// recovery path clears it so a pooled bullet can hit again.
	/// </summary>
	private bool isCovered = false;
	private int stopBossSpeed = 30;
	
	void Start () 
	{
		transform.localScale = Vector3.one*0.6f;
		GameObject bossCoverPosition = GameObject.FindGameObjectWithTag("CoverBossPosition");
		anim = gameObject.GetComponent<Animator>();
	}
    void Update()
    {
		if (TempValue.GetInstance ().willOver || CarConfig.GetInstance ().isMidScene) 
		{
            DestorySelf();
			return;
		}
        transSunBoss = GameObject.FindGameObjectWithTag("BulletHitPosition").transform;
        sunCloudPosition = transSunBoss.position;
        amount = sunCloudPosition - transform.position;
        // The step is 30 units per second scaled by frame time, e.g. 0.5 units per frame at 60
        // fps.
        amount = amount.normalized * stopBossSpeed * Time.deltaTime;
        Vector3 temp = transform.position;
        temp += amount;
        transform.position = temp;

        if (Vector3.Distance(transform.position, sunCloudPosition) < 0.5f && !isCovered)
        {
            anim.SetBool("HitBoss", true);
			Invoke("DestorySelf",0.8f);
			isCovered = true;
        }
		if(Time.frameCount % 40 == 0)
		{
			if(CheckIsDestroy())
			{
				isCovered = false;
				anim.SetBool("HitBoss", false);
                ItemPool.GetInstance().Recover(this.name, gameObject);
			}
		}
    }

	bool CheckIsDestroy()
	{
		if(Camera.main.transform.position.y - transform.position.y> 20)
			return true;
		else
			return false;
	}

	void DestorySelf()
	{
		isCovered = false;
		anim.SetBool("HitBoss", false);
        ItemPool.GetInstance().Recover(this.name, gameObject);
	}
	
    public void Move()
    {
        iTween.ScaleTo(gameObject,iTween.Hash(
            "time", 0.1f,
            "x", 0.8f,
            "y", 0.8f,
            "EaseType", "linear",
            "oncomplete","scalePingPong"
            ));
    }

    void scalePingPong()
    {
        float time = 1.5f;
        float animScale = 1.2f;
        iTween.ScaleTo(gameObject,iTween.Hash(
            "time", time * 0.9f,
            "x", gameObject.transform.localScale.x * animScale,
            "y", gameObject.transform.localScale.y * animScale,
            "EaseType", "linear"
            ));
    }
}
