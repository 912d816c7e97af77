/*
 * Moves a slider from 0 toward 1 at speed per second, then wraps back to 0.
 */
using UnityEngine;

public class BGAnim : MonoBehaviour 
{
	public UISlider slider;
	public float progress;
	public float speed;

	void Start()
	{
		slider.value = 0;
	}

	void Update () 
	{
		progress += Time.deltaTime * speed;
		slider.value = progress;
		progress = progress >= 1 ? 0 : progress;
	}
}
