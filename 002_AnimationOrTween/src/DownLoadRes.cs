/*
 * Singleton whose DownLoad coroutine fetches a URL through WWW, passes the finished request to the
 * callback, then disposes it, so callbacks must copy any data they keep.
 */
using UnityEngine;
using System.Collections;

public class DownLoadRes : MonoBehaviour {

	private static DownLoadRes instance;
	
	public static DownLoadRes GetInstance ()
	{
		return instance;
	}
	
	
	void Awake ()
	{
		instance = this;		
		
	}
	
	// Use this for initialization
	void Start () {

		
	}
	
	public delegate void DownLoadFinish(WWW www);

	public IEnumerator DownLoad(string url,DownLoadFinish finishFun)
	{ 
		WWW www = new WWW (url);
		yield return www;
		if (www.isDone&&finishFun!=null) {
			finishFun(www);
		}
		www.Dispose();
	}

}
