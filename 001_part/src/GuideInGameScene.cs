/*
 * Three-page picture guide. Start pauses GameTimeManage, hooks up the close, previous and next
 * buttons, loads textures Icon/Tips/Yindaoi01 to Yindaoi03 from Resources and shows page 0.
 * Closing runs the optional playGameGagin callback, sets UserInfos.isNewPlayer to false and
 * destroys the object.
 */
using UnityEngine;
using System;

public class GuideInGameScene : MonoBehaviour {

	/// <summary>
	/// Optional; it is read only in DestroySelf, so set it before close can be pressed.
	/// </summary>
	public GuideInGameScene.PlayGameGagin playGameGagin;


	public UIButton closeBtn;
	
	public UIButton lastBtn;
	
	public UIButton nextBtn;
	
	public UITexture content;

	public Texture[] textures = new Texture[3];

	private int currentIndex = 0;


	void Awake ()
	{
		Init ();
	}
	
	void Init()
	{
		GetCommponent mComp = GetComponent<GetCommponent>();
		this.closeBtn = mComp.GetDefaultGB<UIButton>(0);
		this.lastBtn = mComp.GetDefaultGB<UIButton>(1);
		this.nextBtn = mComp.GetDefaultGB<UIButton>(2);
		this.content = mComp.GetDefaultGB<UITexture>(3);
	}
	
	void Start ()
	{
		GameTimeManage.GetInstance ().Pause ();
		closeBtn.GetComponent<UIEventListener> ().onClick = CloseBtn;
		lastBtn.GetComponent<UIEventListener> ().onClick = LastBtn;
		nextBtn.GetComponent<UIEventListener> ().onClick = NextBtn;
		Loadtexture ();
		currentIndex = 0;
		ChangeCurrentPicture (currentIndex);
		
	}
	
	void Loadtexture()
	{
		for (int i = 0; i < 3; i++) {
            // For i = 0 the format yields "Icon/Tips/Yindaoi01"; a missing resource leaves a null
            // slot.
            textures[i] = Resources.Load<Texture>(string.Format("{0}{1}{2}", "Icon/Tips/", "Yindaoi0", (i+1)));
        }
	}
	
	void CloseBtn(GameObject ob)
	{
		DestroySelf();
	}
	
	void LastBtn(GameObject ob)
	{
		ChangeCurrentPicture (--currentIndex);
	}
	
	void NextBtn(GameObject ob)
	{
		ChangeCurrentPicture (++currentIndex);
	}
	
	void ChangeCurrentPicture(int index)
	{
		// With three textures, page 0 hides the previous button and page 2 hides the next one. The
		// clamp changes only the local index; currentIndex keeps the value passed in.
		if (index <= 0) {
			index = 0;
			lastBtn.gameObject.SetActive(false);
		} else {
			lastBtn.gameObject.SetActive(true);
		}
		
		if (index >= (textures.Length - 1)) {
			index = textures.Length - 1;
			nextBtn.gameObject.SetActive(false);
		} else {
			nextBtn.gameObject.SetActive(true);
		}
		
		content.mainTexture = textures [index];
		
	}

	void DestroySelf()
	{
		System.GC.Collect ();
		if (playGameGagin != null) {
			playGameGagin();
		}
		UserInfos.GetInstance().isNewPlayer = false;
        Destroy(this.gameObject);
	}
	
	public delegate void PlayGameGagin();
}
