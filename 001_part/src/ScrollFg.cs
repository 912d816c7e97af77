/*
 * Scrolls the foreground sprite left at moveSpeed and wraps it forward by 2 × halfBgLength once it
 * passes -halfBgLength. It pauses under the same car and game-over conditions as the other layers.
 * Its sprite swap is driven by the shared isChangeBg3 flag and indexed by curLandType.
 * ChangCurrentBg takes a 1-based type: it hides the renderer for type 2, otherwise shows the
 * matching sprite, and then sets a local height for each type.
 */
using UnityEngine;

public class ScrollFg : MonoBehaviour
{
	public float moveSpeed;
	private Vector3 currentPosition;
	private Transform myTransform;
	private SpriteRenderer mySpriteRenderer;
	private float halfBgLength = 12.36f;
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
		sprite [0] = Resources.Load<Sprite> ("BackgroundImage/Dusk_Treea");
		sprite [1] = Resources.Load<Sprite> ("BackgroundImage/HaibinFg");
		// Slots 1 and 2 load the same sprite; slot 3 stays empty.
		sprite [2] = Resources.Load<Sprite> ("BackgroundImage/HaibinFg");
	}
	// Update is called once per frame
	void Update ()
	{
		if (CarConfig.GetInstance ().carCurrentVelocity == 0 || TempValue.GetInstance ().isWaitingAfterCliff || UserInfos.GetInstance ().isDropCliff
		    || GameController.instance.isDead || UserInfos.GetInstance ().isHitGameOver
		    || TempValue.GetInstance ().gameOver) {
			return;
		}
			
		if (TempValue.GetInstance ().isChangeBg3 == true) {
			this.ChangeBg ();
			// Resetting the flag makes the swap run once.
			TempValue.GetInstance ().isChangeBg3 = false;
		}
		myTransform.Translate (-Vector3.right * moveSpeed * Time.deltaTime);
		currentPosition = myTransform.position;
		if (currentPosition.x <= -halfBgLength) {
			// With a half length of 12.36, a sprite at -12.5 is moved to 12.22, keeping the
			// overshoot.
			myTransform.position = new Vector3 (currentPosition.x + halfBgLength * 2.0f, currentPosition.y, currentPosition.z);
		}
	}
	/// <summary>
	/// 换背景
	/// </summary>
	void ChangeBg ()
	{
		mySpriteRenderer.sprite = this.sprite [TempValue.GetInstance ().curLandType];
	}
	/// <summary>
	/// 修改背景
	/// </summary>
	public void ChangCurrentBg (int type)
	{
		if (type == 2) {
			// For type 2 no sprite is assigned, yet the switch below still moves the layer to y
			// 0.2.
			this.mySpriteRenderer.enabled = false;
		} else {
			this.mySpriteRenderer.enabled = true;
			this.mySpriteRenderer.sprite = sprite [type-1];
		}
		switch (type) {
		case 1:
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, -4.24f, this.transform.localPosition.z);
			break;
		case 2:
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, 0.2f, this.transform.localPosition.z);
			break;
		case 3:
			this.transform.localPosition = new Vector3 (this.transform.localPosition.x, -1.5f, this.transform.localPosition.z);
			break;
		default :
			break;
		}
	}
}
