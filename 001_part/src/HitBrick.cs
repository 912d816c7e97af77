/*
 * Handles 2D collisions against objects tagged GetScoreObstacle. When the obstacle id is 60007 or
 * 60006, it plays the hit-brick sound and calls ShowAward on that obstacle. Other tags and ids are
 * ignored.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 碰撞砖块
/// </summary>
public class HitBrick : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D coll)
    {                       
        
            GameObject collBody = coll.gameObject;
            if(collBody.CompareTag("GetScoreObstacle"))//侦测得分障碍物边界
            {
				//获取障碍物组件
				GetScoreObstacle getScoreObstacle = collBody.GetComponent<GetScoreObstacle>();

				if(getScoreObstacle.obstacleId == 60007 || getScoreObstacle.obstacleId == 60006)
				{
					AudioMngr.GetInstance().PlayEffect("GameEffect/hitBrick");
					getScoreObstacle.ShowAward();
				}
						
            }
	}
}
