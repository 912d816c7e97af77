using UnityEngine;

/// <summary>
/// 外边奖励金币
/// </summary>
public class OutsideAwardCoin : MonoBehaviour {

			/// <summary>
			/// The distance test runs only on every 30th frame, so a coin can stay up to 29 frames
			/// past the limit before it is recovered.
			/// </summary>
			void Update()
		{
			//判断距离情况
			if (Time.frameCount % 30 == 0) {

				//跟进摄像机 销毁
				if (CheckIsDestroy()) {
					//回收这个对象
					ItemPool.GetInstance().Recover(this.gameObject.name,this.gameObject);
				}
			}
		}

		/// <summary>
		/// 判断距离并把他回收掉
		/// </summary>
		/// <returns><c>true</c>, if is destroy was checked, <c>false</c> otherwise.</returns>
		private bool CheckIsDestroy(){
			// The difference is negative once the coin is behind the camera. It is recovered when
			// it falls further behind than destoryDistance.
			return (this.transform.position.x - Camera.main.transform.position.x) < TempValue.GetInstance().destoryDistance;
		}
}
