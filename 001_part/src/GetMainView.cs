/*
 * Runs the main screen: Start applies the audio settings, registers GetMainViewMediator and starts
 * the "menu" music. LoadSignIn adds the sign-in panel as a child and gives it callbacks. Its
 * reward callback opens the reward panel, and that panel's own callback opens the pet promotion
 * panel only when UserInfos reports the pet as promoted. Each panel is a prefab loaded through
 * ResManager and parented under this object.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class GetMainView : MonoBehaviour {
	public UIButton mainViewBtn;
	
	// Use this for initialization
	void Awake () {
		Init();
	}
	
	void Init(){
		GetCommponent getCommponent = this.GetComponent<GetCommponent>();
		mainViewBtn = getCommponent.GetDefaultGB<UIButton>(0);
	}
	
	// Use this for initialization
	void Start () {
		Setting.GetInstance().SetAudio();
		ApplicationFacade.GetInstance().RegisterMediator(new GetMainViewMediator(GetMainViewMediator.NAME,this));
		PlayBgMusic();
	}
	
	void OnDestroy(){
		ApplicationFacade.GetInstance().RemoveMediator(GetMainViewMediator.NAME);
	}

	public void LoadSignIn()
	{
		GameObject SignIn = NGUITools.AddChild(this.gameObject,ResManager.Load("Prefab/Main/SignInSystem/SignIn"));
		SignInView obj = SignIn.GetComponent<SignInView>();
		obj.SignInShowReward = new SignInView.ShowReward(ShowSignInReward);
		obj.signInResetState = new SignInView.SignInResetState(ResetInterfaceState);
	}

	private void ResetInterfaceState()
	{

	}

	private void ShowSignInReward()
	{
		GameObject GetReward = NGUITools.AddChild(this.gameObject,ResManager.Load("Prefab/GetReward/GetReward"));
		GetRewardView obj = GetReward.GetComponent<GetRewardView>();
		obj.SetSignInRewardShow();
		obj.petPromoteShow = new GetRewardView.PetPromoteShow(ShowPetPromote);
	}

	private void ShowPetPromote(int PetId)
	{
		// When PetIsPromote returns false, no panel is created.
		if(UserInfos.GetInstance().PetIsPromote(PetId))
		{
			GameObject PetPromote = NGUITools.AddChild(this.gameObject,ResManager.Load("Prefab/Main/PetSystem/PetPromote"));
			PetPromoteView obj = PetPromote.GetComponent<PetPromoteView>();
			obj.UpdatePet(PetId);
		}
	}
	private void PlayBgMusic()
	{
		AudioMngr.GetInstance().PlayMusic("menu");
	}
}
