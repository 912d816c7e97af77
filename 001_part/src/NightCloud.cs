/*
 * Pooled effect that, on every Update, starts a coroutine returning it to ItemPool after 1.1
 * seconds, and recovers it at once while willOver or isMidScene is set. Move scales it up 2.1
 * times over 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class NightCloud : MonoBehaviour {

	int stayTime;

    int i = 1;

    private float stopBosstime = 3.0f;

    private bool isTrue = false;
	void Awake()
	{
		Init();
	}
	
	void Init()
	{
		GetCommponent self = GetComponent<GetCommponent>();
		i = self.defaultIntVale[0];
	}
	
	void Start () 
    {
        // Overwrites the value Init read from GetCommponent in Awake, since Start runs after
        // Awake.
        i = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TempValue.GetInstance().willOver || CarConfig.GetInstance().isMidScene)
		{
			StopAllCoroutines();
			DestorySelf();
			return;
		}

		stayTime = (int)Time.time;
		StartCoroutine(TempDestorySelf(1.1f));
    }

	void DestorySelf()
	{
		ItemPool.GetInstance().Recover(this.name, gameObject);
    }

    IEnumerator TempDestorySelf(float time)
    {
        yield return new WaitForSeconds(time);
        ItemPool.GetInstance().Recover(this.name, gameObject);
    }


    public void Move()
    {
        float time = 0.4f;
        float animScale = 2.1f;
        iTween.ScaleTo(gameObject, iTween.Hash(
            "time", time * 0.5f,
            "x", gameObject.transform.localScale.x * animScale,
            "y", gameObject.transform.localScale.y * animScale
            ));
    }

}
