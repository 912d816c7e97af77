/*
 * Scrolls a middle layer left and wraps it forward by twice its half length, pausing under the
 * same conditions as the other scroll layers. It loads only slot 0 of its sprite array. ChangeBg
 * swaps the sprite when the shared isChangeBg2 flag is set. ChangCurrentBg shows slot 0 for type 1
 * and hides the renderer for every other type.
 */
using UnityEngine;

public class ScrollMg : MonoBehaviour
{

	public float moveSpeed;
	private Vector3 currentPosition;
	private Transform myTransform;
	private SpriteRenderer mySpriteRenderer;
	private float halfBgLength = 13.24f;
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
		// Slots 1 to 3 stay null, so ChangeBg assigns no sprite when curLandType is anything but
		// 0.
		sprite [0] = Resources.Load<Sprite> ("BackgroundImage/Dusk_Treea_3");
	}
	// Update is called once per frame
	void Update ()
	{
		if (CarConfig.GetInstance ().carCurrentVelocity == 0 || TempValue.GetInstance ().isWaitingAfterCliff || UserInfos.GetInstance ().isDropCliff
		    || GameController.instance.isDead || UserInfos.GetInstance ().isHitGameOver
		    || TempValue.GetInstance ().gameOver) {
			return;
		}
			
		if (TempValue.GetInstance ().isChangeBg2 == true) {
			this.ChangeBg ();
			TempValue.GetInstance ().isChangeBg2 = false;
		}
		myTransform.Translate (-Vector3.right * moveSpeed * Time.deltaTime);
		currentPosition = myTransform.position;
		if (currentPosition.x <= -halfBgLength) {
			// With a half length of 13.24, a position of -13.3 jumps to 13.18.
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
		if (type == 1) {
			this.mySpriteRenderer.enabled = true;
			// type - 1 is 0 here, the only loaded slot.
			this.mySpriteRenderer.sprite = sprite [type-1];
		} else {
			this.mySpriteRenderer.enabled = false;
		}
	}
}
