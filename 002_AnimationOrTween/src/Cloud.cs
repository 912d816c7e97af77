using UnityEngine;

/// <summary>
/// A scenery cloud; its click handler and state methods are empty.
/// </summary>
public class Cloud : MonoBehaviour {

	public GameObject cloud;
	public UISprite btn;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(btn.gameObject).onClick = click;
	}
	
	void click(GameObject ob)
	{

	}
	// Update is called once per frame
	void Update () {
	}
	private void CoverState()
	{
	}
	
	private void NormalState()
	{
	}
	
	private void DestoryState()
	{
		Destroy(gameObject);
	}
}
