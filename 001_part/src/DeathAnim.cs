/*
 * Plays a six-frame sprite effect once at nine frames per second and then destroys its own game
 * object.
 */
using UnityEngine;

public class DeathAnim : MonoBehaviour 
{	
	
    private float lastTime;
    private float dTime;
	private SpriteRenderer spriteRenderer;
	private Sprite[] spriteAnim = new Sprite[6];
    private float framesPerSecond = 9;
	private int index = 0;
	
	
	// Use this for initialization
	void Start ()
	{
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		for (int i = 0; i < 6; i++)
		{			
			// Frames are loaded from Resources by appending the digit 0 to 5 to a fixed prefix.
			spriteAnim[i] = Resources.Load<Sprite>("Animations/Death/Effect/" + "AE_guang_0" + i);
		}
		lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Real time since startup is used instead of deltaTime, so the effect keeps playing even
        // when Time.timeScale is zero.
        dTime = Time.realtimeSinceStartup - lastTime;
        if (dTime > 1f / framesPerSecond)
		{
            dTime -= 1f / framesPerSecond;
            lastTime = Time.realtimeSinceStartup;            
            spriteRenderer.sprite = spriteAnim[index++];
			// After the sixth frame is shown, index reaches 6 and the object is destroyed.
			if (index >= spriteAnim.Length)
			{
				PlayEnd();
			}			
		}		
	}
	
	void PlayEnd()
	{
		Destroy(gameObject);
	}
}
