/*
 * Drives the boss warning sprite on the first child each frame from TempValue.bossWarningShow.
 * Code 1 scales the object up from zero over 5 seconds with iTween. Code 2 shows the sprite and
 * sets the animator's show flag. Codes 3 and 10 hide it and stop the warning sound, and any other
 * value changes nothing.
 */
using UnityEngine;

public class BossWarning : MonoBehaviour
{
    public const int Nothing = 10, FireFlare = 1, Flag = 2, AnimStop = 3; // bossWarningShow codes (see ChangeWarningStatus)

	private Transform myTransform;
	private Animator anim;

	private Vector3 startPosition = new Vector3(-13f, 2.3f, 20f);
	private Vector3 endPosition = new Vector3(-1f, 2.3f, 20f);
	public bool IsPlayEffect;

    public int moveSpeed = 8;
	private SpriteRenderer tempSpriteRender;
    void Awake()
    {
		myTransform = transform;
    }
    // Use this for initialization
    void Start()
    {
        
		// Start expects the first child to carry both an Animator and a SpriteRenderer, and it
		// starts with the sprite hidden.
		anim = myTransform.GetChild(0).GetComponent<Animator>();
		myTransform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
		IsPlayEffect = true;
    }

    // Update is called once per frame
    void Update()
    {

		ChangeWarningStatus(TempValue.GetInstance().bossWarningShow);
    }

	public void ChangeWarningStatus(int _status)
	{
		tempSpriteRender = myTransform.GetChild(0).GetComponent<SpriteRenderer>();
		switch (_status)
		{
			case 1:
				tempSpriteRender.enabled = true;
				myTransform.localScale = Vector3.zero;
				iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 5));
				AudioMngr.GetInstance().StopWarningEffect();
				break;
			case 2:
				
				// Enabling only when hidden lets code 2 show the sprite at full scale even if code
				// 1 never ran.
				if (tempSpriteRender.enabled == false)
				{
					tempSpriteRender.enabled = true;
					myTransform.localScale = Vector3.one;
				}
				
				anim.SetBool("show", true);
				// Sound is handled only when timeScale is exactly 1 or 0. At any other time scale
				// the audio is left as it is.
				if (Time.timeScale == 1f)//可以播放声音
				{
					if (IsPlayEffect)
					{
						PlayWarningEffect();
					}
					else
					{
						AudioMngr.GetInstance().StopWarningEffect();
					}
				}
				else if (Time.timeScale == 0f)
				{
					AudioMngr.GetInstance().StopWarningEffect();
				}
				break;
			case 3:
				anim.SetBool("show", false);
				tempSpriteRender.enabled = false;
				AudioMngr.GetInstance().StopWarningEffect();
				break;
			case 10:
				
				anim.SetBool("show", false);
				tempSpriteRender.enabled = false;
				AudioMngr.GetInstance().StopWarningEffect();
				break;
			default:
				break;
		}

	}

	private void scaleTail()
	{
		myTransform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;

	}

	private void PlayWarningEffect()
	{
		switch (TempValue.GetInstance().CurrentWarning)
		{
		   case 0:
			   break;
		   case 1:
			   break;
		   case 3:
			   break;
		   case 2:
			   break;

		}
	}
}
