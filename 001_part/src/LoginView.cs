/*
 * Holds the login screen's button, containers and name and password inputs. It registers
 * LoginMediator only when none is registered yet, and it stores the user data reported back for
 * registration.
 */
using UnityEngine;

public class LoginView : MonoBehaviour
{
	public UIButton loginBtn;
	public GameObject root;
	public GameObject panel;
	public GameObject randomName;
	public UIInput labelName;
	public UIInput labelPwd;
	// 保存当前设备名
	public string deviceName;
	public string appkey;

	public string serverDeviceName;
	public string serverAppkey;
	public int TeldaLorUserId;
	public string NickName;
	
	void  Awake (){
		Init();		
	}
		
	void  Init (){		
		// Fields are filled from GetCommponent by enum index, which replaces any Inspector values.
		GetCommponent getCommponent = GetComponent<GetCommponent>();
		
		loginBtn = getCommponent.GetDefaultGB<UIButton>((int)loginCommponetName.index0);
		root = getCommponent.defaultGameObject[(int)loginCommponetName.index1];
		panel = getCommponent.defaultGameObject[(int)loginCommponetName.index2];
		labelName = getCommponent.GetDefaultGB<UIInput>((int)loginCommponetName.index3);
		labelPwd = getCommponent.GetDefaultGB<UIInput>((int)loginCommponetName.index4);
	}
	
	// Use this for initialization
	void  Start (){			
		GLogger.LogError("kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
		// The check stops a second view from registering another mediator under the same name;
		// OnDestroy removes it by that name, whichever view registered it.
		if (!ApplicationFacade.GetInstance().HasMediator(LoginMediator.NAME)) {
			ApplicationFacade.GetInstance().RegisterMediator( new LoginMediator(LoginMediator.NAME, this) );
		}
	}
	
	public string  GetInputName (){
		return labelName.value;
	}
	
	public string  GetInputPwd (){
		return labelPwd.value;
	}

	void  OnDestroy ()
	{
		ApplicationFacade.GetInstance().RemoveMediator(LoginMediator.NAME);
	}
	
	/// <summary>
	/// 设置注册用户
	/// </summary>
	/// <param name='_device'>
	/// _device device
	/// </param>
	/// <param name='_appkey'>
	/// _appkey appkey
	/// </param>
	/// <param name='userId'>
	/// 用户id
	/// </param>
	/// <param name='nickName'>
	/// 昵称
	/// </param>
	public void SetTeldaLorRegisterUser(string _device,string _appkey,int userId,string nickName) 
	{
		// These values go to the server-prefixed fields; deviceName and appkey are not set
		// anywhere in this class.
		this.serverDeviceName = _device;
		this.serverAppkey = _appkey;
		this.TeldaLorUserId = userId;
		this.NickName = nickName;
		GLogger.Log("***********************Zubo注册用户:"+this.serverDeviceName+"  userId:"+this.TeldaLorUserId+"  NickName:"+this.NickName);
	} 
}
