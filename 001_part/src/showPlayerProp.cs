/*
 * Shows a preview of a player's driver, car and wheels, shaking the car and spinning the wheels
 * every frame. SetSpriteValue loads each texture from Resources using the part of the prop icon
 * before the first '_', then copies the texture names into CarConfig. GetDriverIconPosition maps a
 * car texture name to three layout offsets and records whether that car has a middle wheel.
 * SetWheelBIconPosition reads that flag, so it gives the intended result only after the lookup has
 * run.
 */
using UnityEngine;
using System.Collections.Generic;

public class showPlayerProp : MonoBehaviour {

	public UITexture showProp;
	public UITexture showCar;
	public UITexture showFWheel;
	public UITexture showBWheel;
	public UITexture showMidWheel;

	/// <summary>
	/// Icons are split on '_', and only the text before the first '_' names the texture file.
	/// </summary>
	char[] subLineSplit = new char[]{'_'};
	int currentCarId = 0;
	/// <summary>
	/// Timing uses realtimeSinceStartup, so the wheels keep spinning when Time.timeScale is zero.
	/// </summary>
	float lastTime = 0;
	float deltaTime = 0;
	bool isSuperCar = false;

	/// <summary>
	/// A static lookup from car texture name to layout index. It is built on first use and shared
	/// by every instance.
	/// </summary>
	private static Dictionary<string, int> cn;
    private void Awake() {
		Init();
    }

    private void Init() {
		var gc = this.gameObject.GetComponent<GetCommponent>();
		showProp = gc.GetDefaultGB<UITexture>(0);
		showCar = gc.GetDefaultGB<UITexture>(1);
		showFWheel = gc.GetDefaultGB<UITexture>(2);
		showBWheel = gc.GetDefaultGB<UITexture>(3);
		showMidWheel = gc.GetDefaultGB<UITexture>(4);
    }

    // Use this for initialization
	void Start () {
		lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		//图标抖动
		iTween.ShakePosition(showCar.gameObject,iTween.Hash("islocal",true,"x",0,"y",1.5f,"z",0,"time",0.1f,"ignoretimescale",true));

		//车轮旋转
		deltaTime = Time.realtimeSinceStartup - lastTime;
		// The wheels turn -800 degrees per real second around z. A 0.02 s frame turns each wheel
		// by -16 degrees.
		showFWheel.gameObject.transform.Rotate(0, 0, -800f * deltaTime);
		showBWheel.gameObject.transform.Rotate(0, 0, -800f * deltaTime);
		if (showMidWheel.gameObject.activeSelf)
		{
			showMidWheel.gameObject.transform.Rotate(0, 0, -800f * deltaTime);
		}
		lastTime = Time.realtimeSinceStartup;
	}

	public void SetSpriteValue(int driverId,int carId){
		currentCarId = carId;
		//司机
		string[] drivericon = NewPropParseXML.GetPropById(driverId).icon.Split(subLineSplit);
		this.showProp.mainTexture = Resources.Load<Texture>("GameProp/Driver/"+drivericon[0]);
		//车
        string[] caricon = NewPropParseXML.GetPropById(carId).icon.Split(subLineSplit);
        this.showCar.mainTexture = Resources.Load<Texture>("GameProp/Car/"+caricon[0]);
        //车轮
        Prop p = NewPropParseXML.GetPropById(carId);
        string[] wheelicon = p.wheelIcon.Split(subLineSplit);
        Texture t = Resources.Load<Texture>("GameProp/Wheel/" + wheelicon[0]);
        this.showFWheel.mainTexture = t;
        this.showBWheel.mainTexture = t;
        // Only car id 20007 shows the middle wheel's parent; every other id hides it.
        if (currentCarId == 20007)
        {
            showMidWheel.transform.parent.gameObject.SetActive(true);
            this.showMidWheel.mainTexture = t;
        }
        else
        {
            showMidWheel.transform.parent.gameObject.SetActive(false);
        }
		// This passes texture names, not prop ids. All three loads above must find a texture,
		// because a null mainTexture throws when its name is read.
		SetCarSkinSprite(showProp.mainTexture.name, showCar.mainTexture.name, showFWheel.mainTexture.name);
	}

	private void SetCarSkinSprite(string driver,string car,string wheel){
		CarConfig.GetInstance().driverIcon = driver;
		CarConfig.GetInstance().carIcon = car;
		CarConfig.GetInstance().wheelIcon = wheel;
	}

	//设置司机人物坐标位置
	public void SetDriverIconPosition(Vector2 vec){
		this.showProp.transform.parent.localPosition = new Vector3(vec.x,vec.y,0);
	}
	//设置前车轮坐标位置
	public void SetWheelFIconPosition(Vector2 vec){
		this.showFWheel.transform.parent.localPosition = new Vector3(vec.x,vec.y,0);
	}
	//设置后车轮坐标位置
	public void SetWheelBIconPosition(Vector2 vec){
		this.showBWheel.transform.parent.localPosition = new Vector3(vec.x,vec.y,0);
		// isSuperCar is set only by GetDriverIconPosition. Before any lookup it is false, so the
		// middle wheel stays hidden. When it is set, the middle wheel gets a fixed offset and
		// texture, overriding what SetSpriteValue chose.
		if (isSuperCar)
		{
			this.showMidWheel.transform.parent.gameObject.SetActive(true);
			this.showMidWheel.transform.parent.localPosition = new Vector3(-43.4f,-58.4f,0);
			this.showMidWheel.mainTexture = Resources.Load<Texture>("GameProp/Wheel/Tire7");
		}
		else
		{
			this.showMidWheel.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns three local offsets for the names "Car1" to "Car7". A null or unknown name returns
	/// three zero vectors and leaves isSuperCar as it was.
	/// </summary>
	public Vector2[] GetDriverIconPosition(string driverIcon){
		Vector2[] _Vector2 = new Vector2[3];
		if (driverIcon != null)
		{
			if (null == cn)
			{
				cn = new Dictionary<string, int>(7);
				cn.Add("Car1",  0);
				cn.Add("Car2",  1);
				cn.Add("Car3",  2);
				cn.Add("Car4",  3);
				cn.Add("Car5",  4);
				cn.Add("Car6",  5);
				cn.Add("Car7",  6);
			}

			int carIndex;
			if (cn.TryGetValue(driverIcon,out carIndex))
			{
				switch (carIndex)
				{
					case 0:
						isSuperCar = false;
						_Vector2[0] = new Vector2(9f,15.6f);
						_Vector2[1] = new Vector2(62.5f,-58.4f);
						_Vector2[2] = new Vector2(-40f,-58.8f);
						break;
					case 1:
						isSuperCar = false;
						_Vector2[0] = new Vector2(0,16);
						_Vector2[1] = new Vector2(64,-58);
						_Vector2[2] = new Vector2(-86,-58);
						break;
					case 2:
						isSuperCar = false;
						_Vector2[0] = new Vector2(-16,26);
						_Vector2[1] = new Vector2(56,-58);
						_Vector2[2] = new Vector2(-42,-58);
						break;
					case 3:
						isSuperCar = false;
						_Vector2[0] = new Vector2(17,16);
						_Vector2[1] = new Vector2(95,-58);
						_Vector2[2] = new Vector2(-94,-58);
						break;
					case 4:
						isSuperCar = false;
						_Vector2[0] = new Vector2(-1,32);
						_Vector2[1] = new Vector2(36,-58);
						_Vector2[2] = new Vector2(-64,-58);
						break;
					case 5:
						isSuperCar = false;
						_Vector2[0] = new Vector2(-1,13);
						_Vector2[1] = new Vector2(73,-58.4f);
						_Vector2[2] = new Vector2(-74,-58.8f);
						break;
					// "Car7" is the only entry that sets isSuperCar, which makes
					// SetWheelBIconPosition show a third wheel.
					case 6:
						isSuperCar = true;
						_Vector2[0] = new Vector2(9,20);
						_Vector2[1] = new Vector2(85,-58.4f);
						_Vector2[2] = new Vector2(-98,-58.4f);
						break;
				}
			}
		}

		return _Vector2;
	}
}
