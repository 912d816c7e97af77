/*
 * Cloud that moves toward a point 1.3 units below the object tagged "SunBoss". Within one unit of
 * that point it marks the SunBoss component as covered and recycles itself. Start sets the scale
 * to 0.6, reads stopBossTime from configuration and places the cloud at the "CoverBossPosition"
 * object. OnEnable repeats Start after the first activation, so a pooled cloud is set up again.
 * When willOver or isMidScene is set the cloud is recycled at once. Move starts an iTween scale
 * tween that hands off to scalePingPong, and scaleTail is a separate shrink tween.
 */
using UnityEngine;

public class SunCloud : MonoBehaviour
{
	private int i = 1;
	private float stopBosstime = 5;
	private int  stayTime;
	private bool isTrue = false;
	private Transform transSunBoss;
	private Vector3 sunCloudPosition;
	private bool isCovered = false;
	private bool hasStarted = false;
	private Vector3 smoothPosition = new Vector3(0,1.3f,0);  //平滑量作为成员变量


	void Awake ()
	{
		Init ();
	}

	private void Init(){
		GetCommponent temp = this.GetComponent<GetCommponent> ();
		// Because i is the divisor in Update's per-second check, defaultIntVale[0] must not be 0.
		this.i = temp.defaultIntVale [0];
	}

	void OnEnable ()
	{
		// A pooled cloud is reactivated without Start running again, so repeat its setup here.
		if (hasStarted) {
			// hasStarted is false on the first enable, which comes before Start, so setup runs
			// only once at that point.
			Start ();
		}
	}

	void Start ()
	{
		hasStarted = true;
		transform.localScale = Vector3.one * 0.6f;
		this.stopBosstime = ClientConstantConfigParseXML.GetValueById ("stopBossTime");

		//寻找固定的云朵位置
		GameObject go = GameObject.FindGameObjectWithTag ("CoverBossPosition");
		transform.position = go.transform.position;
	}

	void Update() {

		//游戏结束,强制回收该物体
		if(TempValue.GetInstance().willOver || CarConfig.GetInstance().isMidScene){
			this.DestorySelf();
			return;
		}

		// The boss is looked up by tag every frame, so the cloud's target follows the boss's
		// current position.
		transSunBoss = GameObject.FindGameObjectWithTag ("SunBoss").transform;
		sunCloudPosition = transSunBoss.position - smoothPosition;
		Vector3 directionVector = sunCloudPosition - transform.position;
		// The step is stopBossSpeed × deltaTime along the unit direction; a speed of 3 at 0.02 s
		// moves the cloud 0.06 units.
		directionVector = directionVector.normalized * TempValue.GetInstance ().stopBossSpeed * Time.deltaTime;
		
		Vector3 temp = transform.position;
		temp += directionVector;
		transform.position = temp;

		//boss 在应该停的位置,并且还没有被遮挡,遮挡boss
		if(Vector3.Distance (this.transform.position, this.sunCloudPosition)<1f && 
		                     !this.isCovered){
			
			// isCovered keeps this call to one per activation.
			SunBoss scriptInstance = transSunBoss.GetComponent<SunBoss>();
			scriptInstance.SetBossCoveredStatus(true);
			
			this.isCovered = true;
			this.DestorySelf ();
		}
		//boss是否显示,每秒判断
		if(isCovered){
			// isTrue latches so i increases once per matching whole second. Starting from i = 1,
			// any second matches and i becomes 2; an even second is then needed for i to become 3.
			// The cloud is recycled when i reaches a multiple of stopBosstime.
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
		// Any running scale tween is stopped so a pooled cloud does not carry it over.
		iTween.Stop (this.gameObject);
		ItemPool.GetInstance().Recover (this.gameObject.name, this.gameObject);
	}
	
	/// <summary>
	/// 云的动态演示动画
	/// </summary>
	public void Move(){
		// Scales to 1 over 0.2 s linearly, then iTween calls scalePingPong by name.
		iTween.ScaleTo (this.gameObject,  iTween.Hash ("time", 0.2f, "x", 1, "y", 1, "EaseType", "linear", "oncomplete", "scalePingPong"));
	}
	void scalePingPong(){
		float time = 0.8f;
		float rate = 1.3f;
		// Loops between the current scale and 1.3 times it over 0.32 s, so from 1 to 1.3.
		iTween.ScaleTo (this.gameObject,  iTween.Hash ("time", time * 0.4f, 
		                                               "x", this.gameObject.transform.localScale.x*rate,
		                                               "y", this.gameObject.transform.localScale.y*rate,
		                                               "LoopType", "pingPong"));
	}
	
	void scaleTail(){
		float time = 0.8f;
		float rate = 0.85f;
		// Shrinks linearly to 85% of the current scale over 0.4 s without looping.
		iTween.ScaleTo (this.gameObject,  iTween.Hash ("time", time * 0.5f, 
		                                               "x", this.gameObject.transform.localScale.x*rate,
		                                               "y", this.gameObject.transform.localScale.y*rate,
		                                               "EaseType", "linear"));
	}
}
