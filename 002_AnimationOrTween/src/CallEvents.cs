/*
 * Runs a fixed list of four logging callbacks one after another. Each waits its own delay,
 * measured in real time, so the sequence keeps going even while Time.timeScale is zero. Start
 * applies the public time value to Time.timeScale, then builds the list and starts the coroutine
 * that walks it. PauseGame and Resume only change the time scale and never touch the schedule.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CallEvents : MonoBehaviour {


	//	/// <summary>
	//	/// 设置游戏快慢暂停
	//	/// </summary>
	public int time = 0;
	void Start ()
	{
		// With the default time of 0 the game starts paused. The schedule still runs because it
		// waits on unscaled time.
		Time.timeScale = time;
		CallFunctionListByTimes ();
	}



	public delegate void CallBack();
	public delegate void CallBack<T>(T t);
	public delegate void CallBack<T,K>(T t1,K t2); 

	public List<CellEventFuntion> eventList = new List<CellEventFuntion>();

	/// <summary>
	/// Delays add up in sequence, so the callbacks fire about 1, 2, 3 and 8 seconds of real time
	/// after the coroutine starts.
	/// </summary>
	public void CallFunctionListByTimes()
	{
		eventList.Clear ();

		CellEventFuntion e1 = new CellEventFuntion();
		e1.fTime = 1f;
		e1.callBack = Function01;
		
		
		CellEventFuntion e2 = new CellEventFuntion ();
		e2.fTime = 1f;
		e2.callBack = Function02;
		
		CellEventFuntion e3 = new CellEventFuntion ();
		e3.fTime = 1f;
		e3.callBack = Funciton03;
		
		CellEventFuntion e4 = new CellEventFuntion ();
		e4.fTime = 5f;
		e4.callBack = Function04;
		
		eventList.Add (e1);
		eventList.Add (e2);
		eventList.Add (e3);
		eventList.Add (e4);
		StartCoroutine (_CallFunctionListByTimeIgnoreTimeScale ());
     }
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so under a time scale of 0 this variant would stall at
	/// its first wait.
	/// </summary>
	IEnumerator _CallFuctionListByTimes()
	{
        foreach(CellEventFuntion fuction in eventList)
        {
		  float fTime = fuction.fTime;
		  yield return new WaitForSeconds(fTime);

          if(fuction.callBack != null)
          {
 
 
			  fuction.callBack();

          }
        }
    }


	/// <summary>
	/// 时间缩放可能会影响下一组调用时间，以此方法忽略时间缩放方法准确调用
	/// </summary>
	/// <returns>The call function list by time ignore time scale.</returns>
    IEnumerator _CallFunctionListByTimeIgnoreTimeScale()
	{
		foreach(CellEventFuntion function in eventList)
		{
			
			float fTime = function.fTime;
			
			yield return StartCoroutine(_WaitTimeEnd(fTime));

			if(function.callBack != null)
			{
				
				
				function.callBack();
				
			}
		}
	}
	
	IEnumerator _WaitTimeEnd(float fTime)
	{

		float start = Time.realtimeSinceStartup;
		// Polls once per frame, so each wait ends on the first frame at or after the target time.
		// A delay of 0 or less ends without yielding at all.
		while (Time.realtimeSinceStartup < start + fTime)
		{
			
			yield return null;
		}
	}

	void Function01()
	{
		Debug.Log ("--Call Function01**" + Time.realtimeSinceStartup);
	}
	void Function02()
	{
		Debug.Log ("--Call Function02**" + Time.realtimeSinceStartup);
	}
	void Funciton03()
	{
		Debug.Log ("--Call Function03**" + Time.realtimeSinceStartup);
	}
	void Function04()
	{
		Debug.Log ("--Call Function04**" + Time.realtimeSinceStartup);
	}




    public void PauseGame()
    {

        Time.timeScale = 0;
    }

    public void Resume()
    {
        Time.timeScale = 1;
    }



	void OnDestroy()
	{
		// Stops the schedule so no callback runs after the component is gone.
		StopAllCoroutines ();
	}

	public class CellEventFuntion
	{
		public float fTime;

		public CallBack callBack;
	}

}
