/*
 * Runs a repeating TweenPosition cycle on this object: Start zeroes both tween endpoints, and
 * while isShow is false Update starts EndPosition, which after five seconds points the tween
 * between two fixed positions and sets isShow. StartPosition then waits one second, zeroes the
 * endpoints again and clears isShow, so the cycle starts over.
 */
using UnityEngine;
using System.Collections;

public class DriverPlayAnim : MonoBehaviour
{
    private TweenPosition tweenPosition;
    private bool isShow = false;
    // Use this for initialization
    void Start()
    {
        tweenPosition = gameObject.GetComponent<TweenPosition>();
        tweenPosition.ignoreTimeScale = true;
        tweenPosition.from = Vector3.zero;
        tweenPosition.to = Vector3.zero;
    }
    // Update is called once per frame
    void Update()
    {
        if (!isShow)
        {
            StartCoroutine("EndPosition");
        }
    }
    IEnumerator EndPosition()
    {
        yield return new WaitForSeconds(5f);
        StopCoroutine("EndPosition");
        tweenPosition.from = new Vector3(3.95f, 2.86f, 0f);
        tweenPosition.to = new Vector3(6.56f, 7.23f, 0f);
        isShow = true;
        StartCoroutine("StartPosition");
    }
    IEnumerator StartPosition()
    {
        yield return new WaitForSeconds(1f);
        tweenPosition.from = Vector3.zero;
        tweenPosition.to = Vector3.zero;
        isShow = false;
    }
}
