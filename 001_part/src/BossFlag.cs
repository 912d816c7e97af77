/*
 * Slides a boss warning flag across the screen while TempValue reports an incoming boss. Each
 * frame it eases toward the middle, and a coroutine nudges it toward the exit after 1.2 s. A
 * second coroutine snaps it back to the start 1.2 s later and clears bossComingFlag. Touching a
 * MidStopBoss trigger stops per-frame updates and resets the flag immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossFlag : MonoBehaviour
{

	private Transform myTransform;
	private Vector3 startPosition = new Vector3 (-15f, 1f, 50f);
	private Vector3 midPosition = new Vector3 (-0.5f, 1f, 50f);
	private Vector3 endPosition = new Vector3(15f, 1f, 50f);

    public int moveSpeed = 8;
	private bool isFlag = false;
	private bool isFlag2 = false;
    void Awake()
    {
		myTransform = transform;
    }
    // Use this for initialization
    void Start()
    {
		myTransform.localPosition = startPosition;
    }

    // Update is called once per frame
    void Update()
    {
		if (!TempValue.GetInstance().BossFlagIsUpdate)
		{
			return;
		}
		ShowFlag();
    }

	private void ShowFlag()
	{
		if (TempValue.GetInstance().bossComingFlag && !isFlag && !isFlag2)
		{
			myTransform.localPosition = Vector3.Lerp(myTransform.localPosition, midPosition, Time.deltaTime * moveSpeed);
			// While the condition holds, this is called every frame. Each call starts another
			// EndPosition until one of them sets isFlag.
			StartCoroutine("EndPosition");
		}
	}

	IEnumerator EndPosition()
	{
		yield return new WaitForSeconds(1.2f);
		myTransform.localPosition = Vector3.Lerp(myTransform.localPosition, endPosition, Time.deltaTime * moveSpeed);
		isFlag = true;
		yield return StartCoroutine("StartPosition");
	}



	IEnumerator StartPosition()
	{
		yield return new WaitForSeconds(1.2f);
		myTransform.localPosition = startPosition;
		isFlag2 = true;
		isFlag2 = false;
		isFlag = false;
		// Clearing bossComingFlag ends the ShowFlag condition, so no new slide starts until
		// something sets the flag again.
		TempValue.GetInstance().bossComingFlag = false;
		StopCoroutine("EndPosition");
	}

	public void StopCurrentCoroutine()
	{
		StopCoroutine("EndPosition");
		StopCoroutine("StartPosition");
		myTransform.localPosition = startPosition;
		isFlag2 = true;
		isFlag2 = false;
		isFlag = false;
		TempValue.GetInstance ().bossComingFlag = false;
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		GameObject go = coll.gameObject;
		if (go.CompareTag("MidStopBoss"))
		{
			// With BossFlagIsUpdate off, Update returns early on every later frame.
			TempValue.GetInstance().BossFlagIsUpdate = false;
			StopCurrentCoroutine();
		}
	}


}
