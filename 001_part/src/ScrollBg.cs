/*
 * Scrolls a background sprite left at moveSpeed. When it passes -halfBgLength it jumps forward by
 * twice that length, which gives a looping strip. Scrolling and the sprite swap both pause while
 * the car is stopped, waiting after a cliff, dropping off a cliff, dead, hit-game-over or game
 * over. Sprites are loaded from Resources. ChangeBg indexes them by curLandType, while
 * ChangCurrentBg takes a 1-based type and also sets a height for each type.
 */
using UnityEngine;

public class ScrollBg : MonoBehaviour
{
	public float moveSpeed;
	private Vector3 currentPosition;
	private Transform myTransform;
	private SpriteRenderer mySpriteRenderer;
	private float halfBgLength = 13.31f;
	/// <summary>
	/// Init fills only slots 0 to 2.
	/// </summary>
	public Sprite[] sprite = new Sprite[4];
	void Awake ()
	{
		Init ();
		myTransform = transform;
		mySpriteRenderer = myTransform.GetComponent<SpriteRenderer> ();
	}
	private void Init(){
		GetCommponent temp = this.GetComponent<GetCommponent> ();
		this.moveSpeed = temp.defaultFloatVale [0];
		sprite [0] = Resources.Load<Sprite> ("BackgroundImage/Dusk_Sky01");
		sprite [1] = Resources.Load<Sprite> ("BackgroundImage/MaluBg");
		sprite [2] = Resources.Load<Sprite> ("BackgroundImage/HaibinBg");
	}
	// Update is called once per frame
	void Update ()
	{
		if (CarConfig.GetInstance ().carCurrentVelocity == 0 || TempValue.GetInstance ().isWaitingAfterCliff || UserInfos.GetInstance ().isDropCliff
		    || GameController.instance.isDead || UserInfos.GetInstance ().isHitGameOver
		    || TempValue.GetInstance ().gameOver) {
			return;
		}
		if (TempValue.GetInstance ().isChangeBg == true) {
			this.ChangeBg ();
			// Clearing the shared flag means the swap happens once per request.
			TempValue.GetInstance ().isChangeBg = false;
		}
		myTransform.Translate (-Vector3.right * moveSpeed * Time.deltaTime);
		currentPosition = myTransform.position;
		if (currentPosition.x <= -halfBgLength) {
			// Overshoot is kept: with a half length of 13.31, a sprite at -13.4 moves to 13.22.
			myTransform.position = new Vector3 (currentPosition.x + halfBgLength * 2.0f, currentPosition.y, currentPosition.z);
		}
	}
	/// <summary>
	/// 换背景
	/// </summary>
	void ChangeBg ()
	{
		// curLandType is used directly as a 0-based index here.
		mySpriteRenderer.sprite = this.sprite [TempValue.GetInstance ().curLandType];
	}
	/// <summary>
	/// 修改背景
	/// </summary>
	public void ChangCurrentBg (int type)
	{
		// Types 1 to 3 map to slots 0 to 2 and each sets its own local y; any other type leaves y
		// unchanged.
		this.mySpriteRenderer.sprite = sprite [type-1];
		switch (type) {
		case 1:
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, 1.82f, this.transform.localPosition.z);
			break;
		case 2:
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, 0.2f, this.transform.localPosition.z);
			break;
		case 3:
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, 0.3f, this.transform.localPosition.z);
			break;
		default :
			break;
		}
	}
}
