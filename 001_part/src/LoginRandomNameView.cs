/*
 * Shows a randomly built player name and loads a list of filter words, both read from text files
 * under the asset path. Start registers LoginRandomNameMediator, wires the random button and rolls
 * a first name at once. Each roll reloads both files through coroutines that call back once their
 * request has finished. nameFilters stays null until the first filter file has loaded.
 */
using UnityEngine;
using System.Collections;

public class LoginRandomNameView : MonoBehaviour
{
	public UISprite login;
	public UIInput inputName;
	public UISprite randomBtn;
	public UILabel playName;
	public static LoginRandomNameView randomnameView;
	private string[] strs;
	private string[] first;
	private string[] last;
	private string path;
	public delegate void HandleFinishDownloadName ( string www, string str , bool flag);
	public delegate void HandleFinishName ( string www);
	public string strText = null;
	private bool isUpdate;
	public string[] nameFilters = null;
	public HandleFinishDownloadName textHandler;
	public HandleFinishName textHandlers;
	
	void  Awake ()
	{
		Init();	
	}

	void  Init ()
	{
		GetCommponent getCommponent = GetComponent<GetCommponent>();
		login = getCommponent.GetDefaultGB<UISprite>((int)RandomNameViewCommponentName.RandomNameView_BackGround);
		inputName = getCommponent.GetDefaultGB<UIInput>((int)RandomNameViewCommponentName.RandomNameView_InputName);
		randomBtn = getCommponent.GetDefaultGB<UISprite>((int)RandomNameViewCommponentName.RandomNameView_RandomBtn);
		playName = getCommponent.GetDefaultGB<UILabel>((int)RandomNameViewCommponentName.RandomNameView_PlayName);
	}
	
	// Use this for initialization
	void  Start ()
	{
		ApplicationFacade.GetInstance().RegisterMediator(new LoginRandomNameMediator(LoginRandomNameMediator.NAME,this));
		UIEventListener.Get(randomBtn.gameObject).onClick = RandomNameHandlers;
		// Called directly so a name appears before any click; this also plays the button sound.
		RandomNameHandlers(gameObject);
	}
	
	void  RandomNameHandlers (GameObject gb)
	{
		AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
		RandomName();
	}
	
	void  RandomName ()
	{
		isUpdate = false;
		path = GameUtils.GetAssetPath() + "/RandomNameConfig/NameTable.txt";
		StartCoroutine(DownLoad(path,GetRandomNames,isUpdate));
		NameFilter();
	}
	
	public IEnumerator  DownLoad ( string url , HandleFinishDownloadName finishFun , bool isUpdate = false)
	{
		WWW www = new WWW(url);
		while(!www.isDone)
		{
		}
		// The callback runs only after the text is yielded, and the request is disposed after the
		// callback returns.
		yield return www.text;

		if (finishFun != null)
		{
			finishFun(www.text,"",isUpdate);
		}
		/// clearn
		www.Dispose();
	}
	
	public void  GetRandomNames ( string www ,string str,bool flag)
	{
		strText = www;
		// The file holds two comma-separated sections of '|'-separated parts: the first section
		// fills first and the second fills last, and a file with no comma makes strs[1] throw. For
		// "A|B,X|Y" the name could be "Y" followed by "A". Integer Random.Range excludes its upper
		// bound, so each index stays inside its array.
		strs = strText.Split(',');
		first = strs[0].Split('|');
		last = strs[1].Split('|');
		// Last name goes in front of first name.
		playName.text = last[UnityEngine.Random.Range(0,last.Length)] + first[UnityEngine.Random.Range(0,first.Length)];
	}
	
	public string  GetInputName ()
	{
		// Returns the generated label text, not the input field's value.
		return playName.text;
	}
	
	public void  NameFilter ()
	{
		string filterUrl = GameUtils.GetAssetPath() + "/RandomNameConfig/KeyFilter.txt";
		// The method group resolves to the string overload below, because that overload matches
		// HandleFinishName.
		StartCoroutine(DownLoadFilters(filterUrl,NameFilter));
	}
	
	public IEnumerator  DownLoadFilters ( string url , HandleFinishName finishFuns)
	{
		WWW www = new WWW(url);
		while(!www.isDone)
		{
		}
		yield return www.text;

		if (finishFuns != null)
		{
			finishFuns(www.text);
		}
		/// clearn
		www.Dispose();
	}
	
	public void  NameFilter ( string www )
	{
		nameFilters = www.Split('|');
	}
	
	void  OnDestroy ()
	{
		ApplicationFacade.GetInstance().RemoveMediator(LoginRandomNameMediator.NAME);
	}
}
