using UnityEngine;

/// <summary>
/// Raises idEvent with tempId when the wheel sprite is clicked; only one listener is kept at a
/// time.
/// </summary>
public class PropWheel : MonoBehaviour {


	public UISprite prop_wheel;
	public int tempId;

	//声明委托
	public delegate void PropIdEventHandler(int num);
	//声明事件
	public PropIdEventHandler idEvent;

	// Use this for initialization
	void Start () {
		//给图片设置事件监听
		UIEventListener.Get(prop_wheel.gameObject).onClick=PropIdHandler;
	}
	
	//添加监听事件执行的方法
	void PropIdHandler(GameObject ob)
	{
		if (idEvent!=null) {
			//执行事件，并传值给事件监听者
			idEvent(tempId);
		}
	}
}
