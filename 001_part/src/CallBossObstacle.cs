/*
 * Handles an obstacle whose CallBoss method pays out its configured drop rewards, knocks the
 * obstacle away and counts toward summoning the boss. Awake reads the obstacle id from
 * GetCommponent, and Start looks up the obstacle's entity with that id, so CallBoss relies on
 * Start having run. The hit counter is kept on the GameBoss instance. The first call stops the car
 * and runs Disappear, whose hit animation can summon the boss through CallBigPigBoss. The second
 * call resets the counter, calls DeathCar and sets the boss to Exit.
 */
using UnityEngine;
using System.Collections;

public class CallBossObstacle : MonoBehaviour {


	private ObstacleEntity obstacleEntity;
	private int obstacleId = 0;
	private int obstacleType = 0;
	private int existType = 0;

	/// <summary>
	/// Used for both the x and y velocity in CallBoss, so a value of 10 launches the obstacle
	/// forward and up at 45 degrees.
	/// </summary>
	private int hitedFlySpeed = 10;
	//物品Id
	private int cellectId = 0;
	//物品数量
	private int cellectCount = 0;

	void Awake(){
		Init();
	}
	
	
	
	private void Init(){
		GetCommponent getCommponent = GetComponent<GetCommponent>();
		obstacleId = getCommponent.defaultIntVale[0];
	}

	void Start(){
		obstacleEntity = ObstacleParseXML.GetObstacleEntityById(obstacleId);

		obstacleType = obstacleEntity.obstacleType;
		existType = obstacleEntity.existType;

	}

	void Update(){
		// The off-screen check runs only on frames whose count is a multiple of 40, such as 40, 80
		// and 120.
		if(Time.frameCount % 40 == 0){
			
			if(CheckIsDestroy()){
				
				DestroySelf();
			}	
		}
	}

	private bool CheckIsDestroy(){
		// True once the obstacle is more than 20 units left of the main camera: with the camera at
		// x=50 and the obstacle at x=29 the difference is -21, so the obstacle is recycled.
		return transform.position.x - Camera.main.transform.position.x < -20;	
	}

	
	/*
	 *召唤Boss 
	 */
	public void CallBoss(){

		TaskConfig.GetInstance().SetTaskDict(18,1);
		AchievementConfig.GetInstance().SetDict(22,1);
		//掉落物品
		for(int index = 0;index < obstacleEntity.dropAward.Count;index ++){
			ObstacleDropAwardEntity obstacleDropAwardEntity = obstacleEntity.dropAward[index];
			switch(obstacleDropAwardEntity.type){
				
			case 1:
				//掉落积分
				UserInfos.GetInstance().currentScore += obstacleDropAwardEntity.count;
				
				GameObject headScore = NGUITools.AddToChild(GameObject.FindGameObjectWithTag("GameUIRoot"),ItemPool.GetInstance().GetItem("HeadScore"));
				headScore.transform.position = new Vector3(transform.position.x,transform.position.y,10f);
			    HeadScore head = headScore.transform.GetComponent<HeadScore>();
				
				head.SetLabel(obstacleDropAwardEntity.count);
				
				break;
				
			case 2:
				//掉落道具
				cellectId = obstacleDropAwardEntity.cellectId;
				cellectCount = obstacleDropAwardEntity.count;
				// An id that matches no case spawns nothing, and FlyStar spawns only when
				// SkillConfig allows it.
				switch(cellectId){
				case (int)CLECTE.CommonCorn:
					SetNewDropGoods("Prefab/Cellect/CommonCorn");
					break;
					
				case (int)CLECTE.ColorCorn:
					SetNewDropGoods("Prefab/Cellect/ColorCorn");
					break;
					
				case (int)CLECTE.Apple:
					SetNewDropGoods("Prefab/Cellect/Apple");
					break;
					
				case (int)CLECTE.Banner:
					SetNewDropGoods("Prefab/Cellect/Banana");
					break;
					
				case (int)CLECTE.CornHeap:
					SetNewDropGoods("Prefab/Cellect/CornHeap");
					break;
					
				case (int)CLECTE.watermelon:
					SetNewDropGoods("Prefab/Cellect/Watermelon");
					break;
					
				case (int)CLECTE.FlyStar:
					if(SkillConfig.GetInstance().IsShowFlyStar()){
						SetNewDropGoods("Prefab/Cellect/FlyStar");
					}
					break;
				}
				
				break;
				
			case 3:
				//带走
				int FlyByCorn = obstacleDropAwardEntity.count;
				break;
			}
			
		}
		
		//正常
		rigidbody2D.gravityScale = 3f;
		// Knock-back uses gravity 3, a diagonal launch and a 0.2 second shrink to 0.7 scale;
		// Disappear waits 0.22 seconds, so the shrink finishes first.
		rigidbody2D.velocity = new Vector2(hitedFlySpeed,hitedFlySpeed);
        iTween.ScaleTo(gameObject,iTween.Hash("x",0.7f,"y",0.7f,"time",0.2f));
		transform.Rotate(0,0,-10f * Time.fixedDeltaTime,Space.Self);
		
		// PigBoss also resets this counter to 0, so calls from any obstacle add up: the first
		// takes it to 1 and continues, and the second takes it to 2, which resets it and ends the
		// run.
		GameBoss.GetInstant().callBossTimes ++;
		
		if(GameBoss.GetInstant().callBossTimes >= 2){
			//第二次上报Boss
			GameBoss.GetInstant().callBossTimes = 0 ;
			// Set before DeathCar so the first DeathCar condition in PigBoss.Exit is false; Exit
			// then calls DeathCar only if isHitGameOver is set.
			CarConfig.GetInstance().isHitBabyPigAgain = true;
			
			GameController.instance.DeathCar();
			//用于杀死玩家
			
			GameBoss.GetInstant().bossStatus = BossStatus.Exit;
			return;
		}
		CarControlor.instance.StopCarWhenHitBabyPig();
		//延迟自身
		StartCoroutine("Disappear");
	}
	
	
	
	
	/*
	 * 带走生命值,产生飞行体
	 */
	public void SpawnFlyStar(){
		GameObject obj = Instantiate(Resources.Load("Prefab/Cellect/FlyStar")) as GameObject;
		
		CellectGoods cellectGoods = obj.GetComponent<CellectGoods>();
		if(cellectGoods.cellectId == (int)CLECTE.FlyStar){
			cellectGoods.isFlyStarMove = true;
			cellectGoods.flyStarPosition = transform.position;
		}
		
		DestroySelf();
	}
	
	
	IEnumerator Disappear(){
		
		yield return new WaitForSeconds(0.22f);
		LoadHitAnim();
		if(obstacleType == 3){
			//消失
			DestroySelf();
		}else{
			//存在 
			DestroySelf();
		}	
	}

	private void LoadHitAnim(){
		GameObject hitAnim = NGUITools.AddToChild(GameObject.Find("UIRoot"),
		                                          Instantiate(Resources.Load("Prefab/GameMonster/Boss/HittedAnim/HitAnim") as GameObject)as GameObject);
		
		HitAnim anim = hitAnim.GetComponent<HitAnim>();
		anim.PlayHitScreenAnim();
		// Only this obstacle id hands CallBigPigBoss to the hit animation, which decides when to
		// call it.
		if(obstacleId == 60002){
			anim.callBoss = CallBigPigBoss;
		}
	}
	
	private void SetNewDropGoods(string cellectName){
		
		// Spawns cellectCount copies, so a count of 0 spawns none.
		for(int index = 0;index < cellectCount;index ++){
			
			//飞出一次productCellect.
			GameObject obj = Instantiate(Resources.Load(cellectName)) as GameObject;
			
			CellectGoods cellectGoods = obj.GetComponent<CellectGoods>();
			if(cellectGoods.cellectId == (int)CLECTE.FlyStar){
				cellectGoods.isFlyStarMove = true;
				cellectGoods.flyStarPosition = transform.position;
			}
			
		}
	}
	
	private void CallBigPigBoss(){
		CarControlor.instance.BeginGo();
        GLogger.LogError("***************************召唤野猪Boss*************************");
		GameBoss.GetInstant().isShowBoss = true;
          
	}

	public void DestroySelf(){
		//正常
		rigidbody2D.gravityScale = 1f;
		transform.localScale = Vector3.one;
        ItemPool.GetInstance().Recover(name,gameObject);
	}





}
