/*
 * Cloud that moves toward a point just below the object tagged "RainClouds". Within one unit of
 * that point it tells the target's RainClouds component that it is covered and recycles itself.
 * Start sets the scale to 0.7, reads stopBossTime from configuration and places the cloud at the
 * "CoverBossPosition" object. OnEnable repeats Start after the first activation, so a pooled cloud
 * is set up again. Move and scalePingPong chain iTween scale tweens, and DestorySelf stops these
 * tweens before recycling.
 */
using UnityEngine;

public class RainCloud : MonoBehaviour
{
	private int i = 1;
	private float stopBosstime = 5;
	private int  stayTime;
	private bool isTrue = false;
	private Transform transSunBoss;
	private Vector3 sunCloudPosition;
	private bool isCovered = false;
	private bool hasStarted = false;
	private Vector3 smoothPosition = new Vector3 (0f, 0.7f, 0f);

	void Awake ()
	{
		Init ();
	}

	private void Init(){
		GetCommponent temp = this.GetComponent<GetCommponent> ();
		// i is a divisor of the whole-second clock in Update, so defaultIntVale[0] must not be 0,
		// or stayTime % i would divide by zero.
		this.i = temp.defaultIntVale [0];
	}

	void OnEnable ()
	{
		// A pooled cloud is reactivated without Start running again, so repeat its setup here.
		if (hasStarted) {
			Start ();
		}
	}

	void Start ()
	{
		hasStarted = true;
		transform.localScale = Vector3.one * 0.7f;
		this.stopBosstime = ClientConstantConfigParseXML.GetValueById ("stopBossTime");

		//寻找固定的云朵位置
		GameObject go = GameObject.FindGameObjectWithTag ("CoverBossPosition");
		transform.position = go.transform.position;
	}

	void Update() {
	
		//游戏结束,强制回收该物体
		if(TempValue.GetInstance().willOver || CarConfig.GetInstance().isMidScene){
			// When willOver or isMidScene is set, the cloud is recycled at once and the frame ends
			// before any movement.
			this.DestorySelf();
			return;
		}

		// The target is looked up by tag every frame, so the cloud follows it while it moves.
		transSunBoss = GameObject.FindGameObjectWithTag ("RainClouds").transform;
		sunCloudPosition = transSunBoss.position - smoothPosition;
		Vector3 directionVector = sunCloudPosition - transform.position;
		// Each step is stopBossSpeed × deltaTime along the unit direction, so a speed of 2 at 0.02
		// s moves the cloud 0.04 units in that frame.
		directionVector = directionVector.normalized * TempValue.GetInstance ().stopBossSpeed * Time.deltaTime;
		
		Vector3 temp = transform.position;
		temp += directionVector;
		transform.position = temp;

		//boss 在应该停的位置,并且还没有被遮挡,遮挡boss
		if(Vector3.Distance (this.transform.position, this.sunCloudPosition)<1f && 
		                     !this.isCovered){
			
			// The isCovered guard means the target is told only once before the cloud is recycled.
			RainClouds scriptInstance = transSunBoss.GetComponent<RainClouds>();
			scriptInstance.SetBossCoveredStatus(true);
			
			this.isCovered = true;
			this.DestorySelf ();
		}
		//boss是否显示,每秒判断
		if(isCovered){
			// isTrue latches after a match so i advances only once per matching second. With i at
			// 1 every second matches and i becomes 2, and the next step then waits for an even
			// second. The cloud is recycled when i reaches a multiple of stopBosstime.
			stayTime = (int)Time.time;
			if(stayTime%i == 0 && isTrue ==false){
				i++;
				//boss显示完成,回收自身
				if(i%this.stopBosstime == 0){
					this.DestorySelf();
				}
				isTrue = true;
			}else if (stayTime%i!= 0){
				isTrue = false;
			}
		}
	}
	
	/// <summary>
	/// 回收自身
	/// </summary>
	void DestorySelf(){
		isCovered = false;
		// Stops running scale tweens so a pooled cloud does not resume them later.
		iTween.Stop (this.gameObject);
		ItemPool.GetInstance().Recover (this.gameObject.name, this.gameObject);
	}
	
	/// <summary>
	/// 云的动态演示动画
	/// </summary>
	public void Move(){
		// Grows to 1.3 over 0.2 s, after which iTween calls scalePingPong by name through
		// "oncomplete".
		iTween.ScaleTo (this.gameObject,  iTween.Hash ("time", 0.2f, "x", 1.3f, "y", 1.3f, "EaseType", "linear", "oncomplete", "scalePingPong"));
	}
	void scalePingPong(){
		float time = 0.8f;
		float rate = 1.6f;
		// Tweens for 0.8 × 0.4 = 0.32 s toward 1.6 times the current scale, so from 1.3 to about
		// 2.08, and loops back and forth.
		iTween.ScaleTo (this.gameObject,  iTween.Hash ("time", time * 0.4f, 
		                                               "x", this.gameObject.transform.localScale.x*rate,
		                                               "y", this.gameObject.transform.localScale.y*rate,
		                                               "LoopType", "pingPong"));
	}
}
