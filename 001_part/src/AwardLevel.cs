using UnityEngine;

public class AwardLevel : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		//判断距离情况
		if (Time.frameCount % 15 == 0)
		{
			//跟进摄像机 销毁
			if (CheckIsDestroy())
			{
				//回收这个对象
				ItemPool.GetInstance().Recover(this.gameObject.name,this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// 判断距离并把他回收掉
	/// </summary>
	/// <returns><c>true</c>, if is destroy was checked, <c>false</c> otherwise.</returns>
	private bool CheckIsDestroy()
	{
		// Uses a fixed -7 rather than destoryDistance, and is checked every 15th frame.
		return (this.transform.position.x - Camera.main.transform.position.x) < -7f;
	}
}
