/*
 * Runs a repeating tween cycle: Awake takes the smoke object from slot 0 of GetCommponent, Start
 * zeroes both the alpha and position tweens, and while isShow is false Update starts EndPosition.
 * After seven seconds it sets a fade from 0 to 1 and a move from x −10 to −8, then StartPosition
 * waits one second, zeroes both tweens and clears isShow, so the cycle repeats.
 */
using UnityEngine;
using System.Collections;

public class StrawAnim : MonoBehaviour {

    public GameObject smoke;
    private TweenAlpha tweenAlpha;
    private TweenPosition tweenPosition;
    private bool isShow = false;

	void Awake () {
        Init();
	}
    private void Init()
    {
        GetCommponent getComponent = gameObject.GetComponent<GetCommponent>();
        smoke = getComponent.defaultGameObject[0];
    }
    void Start()
    {
        tweenAlpha = gameObject.GetComponent<TweenAlpha>();
        tweenPosition = gameObject.GetComponent<TweenPosition>();
        // ignoreTimeScale makes both tweens advance on real time, unaffected by Time.timeScale.
        tweenAlpha.ignoreTimeScale = true;
        tweenPosition.ignoreTimeScale = true;
        tweenAlpha.from = 0;
        tweenAlpha.to = 0;
        tweenPosition.from = Vector3.zero;
        tweenPosition.to = Vector3.zero;
    }
	// Update is called once per frame
	void Update () {
        if (!isShow)
        {
            StartCoroutine("EndPosition");
        }
	}

    IEnumerator EndPosition()
    {
        yield return new WaitForSeconds(7f);
        StopCoroutine("EndPosition");
        tweenAlpha.from = 0;
        tweenAlpha.to = 1;
        tweenPosition.from = new Vector3(-10f, 0f, 0f);
        tweenPosition.to = new Vector3(-8f, 0f, 0f);
        isShow = true;
        StartCoroutine("StartPosition");
    }
    IEnumerator StartPosition()
    {
        yield return new WaitForSeconds(1f);
        tweenAlpha.from = 0;
        tweenAlpha.to = 0;
        tweenPosition.from = Vector3.zero;
        tweenPosition.to = Vector3.zero;
        isShow = false;
    }
}
