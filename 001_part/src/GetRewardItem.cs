/*
 * Fills and animates one reward card. ShowRewards and ShowPetReward look up a prop or pet by id,
 * take the atlas from UserInfos.ShowRewardAtlas, and set the icon sprite, name and amount text;
 * pet rewards also show up to five PetCharacter sprites from the pet's PetcCaracter value. Both
 * first hide the grade and full-car labels and put the name back at its default offset. The
 * background animation loops from Start, while Update pulses BackgroundStar's alpha between 80 and
 * 255 on a 0–255 scale.
 */
using UnityEngine;

public class GetRewardItem : MonoBehaviour {
	public UISprite GetRewardIcon;
	public UISprite PetCharacter0;
	public UISprite PetCharacter1;
	public UISprite PetCharacter2;
	public UISprite PetCharacter3;
	public UISprite PetCharacter4;
	public UILabel RewardName;
	public UILabel RewardNum;
	public Animation BackgroundAnim;
	public UITexture BackgroundStar;
	public UILabel RewardGrade;
	public UILabel SRewardCarFull;

	/// <summary>
	/// Holds the atlas from the latest ShowRewards or ShowPetReward call; HideInInspector keeps
	/// this public field out of the Inspector.
	/// </summary>
	[HideInInspector]
	public UIAtlas uiatlas;
	/// <summary>
	/// Fixed sprite names used instead of the prop's own icon for ShowRewards types 5 and 6 and
	/// ShowPetReward types 1 and 2.
	/// </summary>
	public const string CornIcon = "Shangcheng12_D";
	public const string DiamondIcon = "Shangcheng04_D";
	/// <summary>
	/// Local positions for the name label: x = 25 when the full-car label shows, -22 when a pet
	/// grade shows, and 0 otherwise.
	/// </summary>
	private Vector3 CarFullNamePosition = new Vector3 (25f, -3f, 0f);
	private Vector3 RewardNamePosition = new Vector3 (0f, -3f, 0f);
	private Vector3 PetGradeNamePosition = new Vector3 (-22f, -3f, 0f);
	/// <summary>
	/// Start/End are the pulse bounds and From/To the current value and its target, all in 0–255
	/// units that Update divides by 255 to get the UITexture alpha.
	/// </summary>
	private float StartAlpha = 0f;
	private float EndAlpha = 0f;
	private float FromAlpha = 0f;
	private float ToAlpha = 0f;
	private bool FadeIn = true;
	/// <summary>
	/// Alpha change per second in those units, so one 80-to-255 sweep takes 175 / 150 ≈ 1.17 s and
	/// a full up-and-down cycle about 2.3 s.
	/// </summary>
	private int Factor = 150;

	#region 奖励类型被定性
	public enum Pet_Reward_Mode {
		/// <summary>
		/// 玉米棒
		/// </summary>
		PET_REWARD_MODE_CORN = 1,  

		/// <summary>
		/// 钻石
		/// </summary>
		PET_REWARD_MODE_DIAMOND = 2, 

		/// <summary>
		/// 宠物领取模式
		/// </summary>
		PET_REWARD_MODE_PET = 3, 
	}
	#endregion

	void Awake() {
		Init ();
	}

	void Init() {
		GetCommponent mComp = gameObject.GetComponent<GetCommponent>();
		this.GetRewardIcon = mComp.GetDefaultGB<UISprite>(0);
		this.PetCharacter0 = mComp.GetDefaultGB<UISprite>(1);
		this.PetCharacter1 = mComp.GetDefaultGB<UISprite>(2);
		this.PetCharacter2 = mComp.GetDefaultGB<UISprite>(3);
		this.PetCharacter3 = mComp.GetDefaultGB<UISprite>(4);
		this.PetCharacter4 = mComp.GetDefaultGB<UISprite>(5);
		this.RewardName = mComp.GetDefaultGB<UILabel>(6); 
		this.RewardNum = mComp.GetDefaultGB<UILabel>(7); 
		this.BackgroundAnim = mComp.GetDefaultGB<Animation>(8)  ;
		this.BackgroundStar = mComp.GetDefaultGB<UITexture>(9);
		this.RewardGrade = mComp.GetDefaultGB<UILabel>(10);
		this.SRewardCarFull = mComp.GetDefaultGB<UILabel>(11);
	}
	/// <summary>
	/// Sets the pulse to rise from 80 to 255 and zeroes the star's alpha; the first Update then
	/// sets it to just above 80/255.
	/// </summary>
	void Start () {
		BackgroundAnim.wrapMode = WrapMode.Loop;
		BackgroundAnim.Play () ;
		SetFadeInOut (80, 255);
		BackgroundStar.alpha = 0;
	}

	void SetFadeInOut(float From, float To)
	{
		StartAlpha = From;
		EndAlpha = To;
		FromAlpha = StartAlpha;
		ToAlpha = EndAlpha;
		FadeIn = true;
	}

	/// <summary>
	/// Every type scales the card by 1.3. Type 0 centres it, 1 moves it 150.71 left, and 2 moves it
	/// 156.1 right with the name at 166.24; in those three cases the name's parent sits at y = -157
	/// + 13.1 = -143.9. Any other value applies only the scale.
	/// </summary>
	public void SetIconScaleAndAnimationLocalPosition(int type)
	{
		BackgroundAnim.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
		GetRewardIcon.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
		RewardName.transform.parent.localScale = new Vector3 (1.3f,1.3f,1.3f);

		switch (type) {
		case 0:
			BackgroundAnim.transform.localPosition = Vector3.zero;
			GetRewardIcon.transform.localPosition = Vector3.zero;
			RewardName.transform.parent.localPosition = new Vector3(0,-157.0f+13.1f,0);
			break;

		case 1:
			BackgroundAnim.transform.localPosition = new Vector3(-150.71f,0,0);
			GetRewardIcon.transform.localPosition = new Vector3(-150.71f,0,0);
			RewardName.transform.parent.localPosition = new Vector3(-150.71f,-157.0f+13.1f,0);
			break;

		case 2:
			BackgroundAnim.transform.localPosition = new Vector3(156.1f,0,0);
			GetRewardIcon.transform.localPosition = new Vector3(156.1f,0,0);
			RewardName.transform.parent.localPosition = new Vector3(166.24f,-157.0f+13.1f,0);
			break;
		}
	}

	/// <summary>
	/// Each frame MoveTowards steps FromAlpha toward ToAlpha by 150 × deltaTime without
	/// overshooting. At 60 fps that is 2.5 a frame, so 80 reaches 255 after 70 frames, and the
	/// exact equality tests below then fire and flip the direction.
	/// </summary>
	void Update () {

		if (FadeIn) {
			FromAlpha = Mathf.MoveTowards (FromAlpha, ToAlpha, Factor * Time.deltaTime);
			BackgroundStar.alpha = FromAlpha / 255;
			if (FromAlpha == EndAlpha) {
				FromAlpha = EndAlpha;
				ToAlpha = StartAlpha;
				FadeIn = false;
			}
		} else {
			FromAlpha = Mathf.MoveTowards (FromAlpha, ToAlpha, Factor * Time.deltaTime);
			BackgroundStar.alpha = FromAlpha / 255;
			if (FromAlpha == ToAlpha) {
				FromAlpha = StartAlpha;
				ToAlpha = EndAlpha;
				FadeIn = true;
			}
		}
	}

	/// <summary>
	/// 展示奖励 玉米棒 钻石 宠物
	/// </summary>
	/// <param name="RewardType">Reward type.</param>
	/// <param name="RewardId">Reward identifier.</param>
	/// <param name="RewardCount">Reward count.</param>
	/// <param name="IsShowPetGrade">Whether to show the pet grade.</param>
	public void ShowRewards(int RewardType, int RewardId, int RewardCount, bool IsShowPetGrade = false) {
		RewardGrade.gameObject.SetActive (false);
		SRewardCarFull.gameObject.SetActive (false);
		RewardName.transform.localPosition = RewardNamePosition;
		// Types 1 and 2 show the prop's icon and name with symbol[2] + symbol[3] as the amount,
		// ignoring RewardCount; any value outside 1 to 6 changes only the resets above.
		switch (RewardType) {
		case 1:
			Prop Reward = NewPropParseXML.GetPropById (RewardId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = Reward.icon;
			RewardName.text = Reward.propName;
			RewardNum.text = UserInfos.GetInstance().symbol [2] + UserInfos.GetInstance().symbol [3];
			break;

		case 2:
			Prop Reward1 = NewPropParseXML.GetPropById (RewardId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = Reward1.icon;
			RewardName.text = Reward1.propName;
			RewardNum.text = UserInfos.GetInstance().symbol [2] + UserInfos.GetInstance().symbol [3];
			break;

		case 3:
			PetEntiy Reward2 = PetParseXml.GetPetEntityById (RewardId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = Reward2.PetIcon;
			RewardName.text = Reward2.PetName;
			SetPetCharacter (Reward2.PetcCaracter);
			// With a grade shown, RewardCount becomes the grade text, e.g. 3 gives symbol[1] +
			// "3", and the name moves to x = -22.
			if (IsShowPetGrade) {
				RewardGrade.gameObject.SetActive (IsShowPetGrade);
				RewardGrade.text = UserInfos.GetInstance().symbol [1] + RewardCount.ToString ();
				RewardName.transform.localPosition = PetGradeNamePosition;
			}
			RewardNum.text = UserInfos.GetInstance().symbol [2] + UserInfos.GetInstance().symbol [3];
			break;
		// Types 4 to 6 show symbol[2] followed by RewardCount; types 5 and 6 replace the prop icon
		// with CornIcon and DiamondIcon.
		case 4:
			Prop kb = NewPropParseXML.GetPropById (RewardId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = kb.icon;
			RewardName.text = kb.propName;
			RewardNum.text = UserInfos.GetInstance().symbol [2] + RewardCount.ToString ();
			break;

		case 5:
			Prop corn = NewPropParseXML.GetPropById (RewardId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = CornIcon;
			RewardName.text = corn.propName;
			RewardNum.text = UserInfos.GetInstance().symbol [2] + RewardCount.ToString ();
			break;

		case 6:
			Prop diamond = NewPropParseXML.GetPropById (RewardId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(RewardType);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = DiamondIcon;
			RewardName.text = diamond.propName;
			RewardNum.text = UserInfos.GetInstance().symbol [2] + RewardCount.ToString ();
			break;

		}
	}


	/// <summary>
	/// 首充送豪华轿车.
	/// </summary>
	public void ShowFirstTopUpRewardCar()
	{
		// ShowRewards and ShowPetReward hide this label and recentre the name, so call this after
		// them.
		SRewardCarFull.gameObject.SetActive (true);
		RewardName.transform.localPosition = CarFullNamePosition;
	}

	/// <summary>
	/// 展示宠物来袭协议奖励
	/// </summary>
	/// <param name="PetRewardType">Pet reward type.</param>
	/// <param name="PetRewardNumPetId">Pet reward number pet identifier.</param>
	public void ShowPetReward(int PetRewardType, int PetRewardNumPetId) {
		RewardGrade.gameObject.SetActive (false);
		SRewardCarFull.gameObject.SetActive (false);
		RewardName.transform.localPosition = RewardNamePosition;
		// PetRewardNumPetId is an amount for types 1 and 2 and a pet id for any other value; atlas
		// types 5, 6 and 3 match ShowRewards' CornIcon, DiamondIcon and pet branches.
		switch (PetRewardType) {
		case 1:
			// Prop ids 1 and 2 are fixed here, and the PetCharacter sprites are hidden because no
			// pet is shown.
			Prop Reward = NewPropParseXML.GetPropById(1);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(5);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = CornIcon;
			RewardName.text = Reward.propName;
			RewardNum.text = UserInfos.GetInstance().symbol[2] + PetRewardNumPetId.ToString();
			ResetPetCharacter();
			break;

		case 2:
			Prop Reward1 = NewPropParseXML.GetPropById(2);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(6);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = DiamondIcon;
			RewardName.text = Reward1.propName;
			RewardNum.text = UserInfos.GetInstance().symbol[2] + PetRewardNumPetId.ToString();
			ResetPetCharacter();
			break;

		default:
			PetEntiy Reward2 = PetParseXml.GetPetEntityById(PetRewardNumPetId);
			uiatlas = UserInfos.GetInstance().ShowRewardAtlas(3);
			GetRewardIcon.atlas = uiatlas;
			GetRewardIcon.spriteName = Reward2.PetIcon;
			RewardName.text = Reward2.PetName;
			RewardNum.text = UserInfos.GetInstance().symbol[2] + UserInfos.GetInstance().symbol[3];
			SetPetCharacter(Reward2.PetcCaracter);
			break;
		}
	}

	/// <summary>
	/// Shows the first n of the five sprites for n from 1 to 5, e.g. 3 shows sprites 0 to 2 and
	/// hides 3 and 4; any other value leaves all five as they were.
	/// </summary>
	private void SetPetCharacter(int intPetCaracter)
	{
		switch (intPetCaracter) {
		case 1:
			this.PetCharacter0.gameObject.SetActive(true);
			this.PetCharacter1.gameObject.SetActive(false);
			this.PetCharacter2.gameObject.SetActive(false);
			this.PetCharacter3.gameObject.SetActive(false);
			this.PetCharacter4.gameObject.SetActive(false);
			break;
		case 2:
			this.PetCharacter0.gameObject.SetActive(true);
			this.PetCharacter1.gameObject.SetActive(true);
			this.PetCharacter2.gameObject.SetActive(false);
			this.PetCharacter3.gameObject.SetActive(false);
			this.PetCharacter4.gameObject.SetActive(false);
			break;
		case 3:
			this.PetCharacter0.gameObject.SetActive(true);
			this.PetCharacter1.gameObject.SetActive(true);
			this.PetCharacter2.gameObject.SetActive(true);
			this.PetCharacter3.gameObject.SetActive(false);
			this.PetCharacter4.gameObject.SetActive(false);
			break;
		case 4:
			this.PetCharacter0.gameObject.SetActive(true);
			this.PetCharacter1.gameObject.SetActive(true);
			this.PetCharacter2.gameObject.SetActive(true);
			this.PetCharacter3.gameObject.SetActive(true);
			this.PetCharacter4.gameObject.SetActive(false);
			break;
		case 5:
			this.PetCharacter0.gameObject.SetActive(true);
			this.PetCharacter1.gameObject.SetActive(true);
			this.PetCharacter2.gameObject.SetActive(true);
			this.PetCharacter3.gameObject.SetActive(true);
			this.PetCharacter4.gameObject.SetActive(true);
			break;
		}
	}


	/// <summary>
	/// Hides all five; ShowPetReward calls this for amount rewards, while ShowRewards leaves the
	/// sprites unchanged for its non-pet types.
	/// </summary>
	public void ResetPetCharacter()
	{
		this.PetCharacter0.gameObject.SetActive(false);
		this.PetCharacter1.gameObject.SetActive(false);
		this.PetCharacter2.gameObject.SetActive(false);
		this.PetCharacter3.gameObject.SetActive(false);
		this.PetCharacter4.gameObject.SetActive(false);
	}
}
