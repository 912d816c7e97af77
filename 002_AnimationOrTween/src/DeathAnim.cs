/*
 * Plays a six-frame sprite effect at 8 frames per second on this object's SpriteRenderer, then
 * destroys the object after the last frame. Start loads the frames from Resources and records the
 * start time. Update shows the next frame once more than 1/8 second of real time has passed.
 */
using UnityEngine;

public class DeathAnim : MonoBehaviour {

    private float lastTime;
    private float dTime;

    private int index;
    private SpriteRenderer spriteRenderer;

    Sprite[] spriteAnim = new Sprite[6];
    private float framesPerSecond = 8f;

    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        for (int i = 0; i < 6; i++)
        {
            spriteAnim[i] = Resources.Load<Sprite>(string.Format("{0}{1}{2}", @"Animations/Death/Effect/", "AE_guang_0", i));
            GLogger.LogError("444444444444444444444444444444444444444444444 " + spriteAnim[i].name);
        }

        lastTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    void Update()
    {
        // Real time is used, so the effect still plays when Time.timeScale is 0.
        dTime = Time.realtimeSinceStartup - lastTime;
        if (dTime > 1f / framesPerSecond)
        {
            dTime -= 1f / framesPerSecond;
            lastTime = Time.realtimeSinceStartup;

            spriteRenderer.sprite = spriteAnim[index++];

            // The last sprite is assigned in the same Update that destroys the object.
            if (index >= spriteAnim.Length)
            {
                PlayEnd();
            }
        }
    }

    private void PlayEnd()
    {
        Destroy(gameObject);
    }
}
