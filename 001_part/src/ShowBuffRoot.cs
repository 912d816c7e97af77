/*
 * Polls game state every 0.3 s and shows or hides six buff icons under a UITable. Awake fetches
 * the table, and Start looks up the icons by child name and starts the repeating check, which
 * reads GameBuff and SkillConfig flags.
 */
using UnityEngine;

public class ShowBuffRoot : MonoBehaviour {
	
	//get component
	public UITable grid;
	private GameObject StartGameFly;
	private GameObject DeathFly;
	private GameObject Protect;
	private GameObject SuperFly;
	private GameObject FinialFly;
	private GameObject AnotherPlayer;
	public void Awake () {
		Init();
	}

	/// <summary>
	/// get Componet
	/// </summary>
	void Init() {
		GetCommponent getCommponet = GetComponent<GetCommponent>();
		grid = getCommponet.GetDefaultGB<UITable>(0);
	}


	void Start () {
		// Child names must match exactly: FindChild returns null for a missing child, the
		// .gameObject access then throws, and the polling never starts.
		StartGameFly = grid.transform.FindChild("StartGameFly").gameObject;
		DeathFly = grid.transform.FindChild("DeathFly").gameObject;
		Protect = grid.transform.FindChild("Protect").gameObject;
		SuperFly = grid.transform.FindChild("SuperFly").gameObject;
		FinialFly = grid.transform.FindChild("FinialFly").gameObject;
		AnotherPlayer = grid.transform.FindChild("AnotherPlayer").gameObject;
		InvokeRepeating("IsShowCurrentBuff",0,0.3f);
	}

	void IsShowCurrentBuff() {
		//可在游戏中切换成为飞车
		if(GameBuff.GetInstance().startGameFlyCar) {
			StartGameFly.SetActive(true);
		} else {
			//飞车技能图标显示

			if(SkillConfig.GetInstance().isShowCarSkill_FlyCarStatus) {

				StartGameFly.SetActive(true);

			} else {

				StartGameFly.SetActive(false);

			}

		}
		//死亡
		if(GameBuff.GetInstance().deathFlyCar) {
			DeathFly.SetActive(true);
		} else {
			DeathFly.SetActive(false);
		}
		//装备强保护buff
		if(GameBuff.GetInstance().superProtect) {
			Protect.SetActive(true);
		} else {
			//装备强保护buff
			if(SkillConfig.GetInstance().isShowProtectStatusBySpecialClass)
			{
				Protect.SetActive(true);
			}
			else
			{
				Protect.SetActive(false);

			}
		}
		//装备飞车无敌
		if(GameBuff.GetInstance().superFlyCar) {
			SuperFly.SetActive(true);
		} else {
			SuperFly.SetActive(false);
		}
		//游戏中揪成为飞车
		if(GameBuff.GetInstance().finialFlyCar) {
			FinialFly.SetActive(true);
		} else {
			FinialFly.SetActive(false);
		}
		//神秘玩家
		if(GameBuff.GetInstance().anotherPlayer){
			AnotherPlayer.SetActive(true);
		} else {
			AnotherPlayer.SetActive(false);
		}
	}

}
