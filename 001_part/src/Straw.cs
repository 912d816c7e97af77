/*
 * Straw that deactivates its own GameObject whenever a 2D trigger contact involves an object
 * tagged SunBoss, NightFrost, RainClouds or GroundPig. All other tags are ignored. The enter, stay
 * and exit callbacks apply the same tag test, so any phase of contact hides it.
 */
using UnityEngine;

public class Straw : MonoBehaviour
{
    SpriteRenderer sprite;
    Animator anim;
	
	// Use this for initialization
	void Start ()
    {
        sprite = gameObject.GetComponent<SpriteRenderer>();
        anim = gameObject.GetComponent<Animator>();
	}
    /// <summary>
    /// Despite the name, this toggles the whole GameObject rather than an animation. Passing false
    /// also stops further trigger callbacks until something reactivates the object.
    /// </summary>
    public void IsShowAnim(bool isShow)
    {
        gameObject.SetActive(isShow);
    }


    void OnTriggerEnter2D(Collider2D  coll)
    {
        GameObject go = coll.gameObject;

        switch (go.tag)
        {
            case "SunBoss":
            case "NightFrost":
            case "RainClouds":
            case "GroundPig":
                IsShowAnim(false);
                break;

            default:break;
        }
    }

    void OnTriggerStay2D(Collider2D  coll)
    {
        GameObject go = coll.gameObject;

        switch (go.tag)
        {
            case "SunBoss":
            case "NightFrost":
            case "RainClouds":
            case "GroundPig":
                IsShowAnim(false);
                break;

            default: break;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        GameObject go  = coll.gameObject;

        switch (go.tag)
        {
            case "SunBoss":
            case "NightFrost":
            case "RainClouds":
            case "GroundPig":
                IsShowAnim(false);
                break;

            default: break;
        }
    }
}
