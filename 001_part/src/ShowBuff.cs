/*
 * Shows one buff sprite with a number, with both widgets taken by index from GetCommponent on
 * Awake.
 */
using UnityEngine;

public class ShowBuff : MonoBehaviour {

	public UISprite buff;
	public UILabel labelNum;

    private void Awake() {
		Init();
    }

    private void Init() {
		var gc = this.gameObject.GetComponent<GetCommponent>();
		buff  = gc.GetDefaultGB<UISprite>(0);
		labelNum  = gc.GetDefaultGB<UILabel>(1);
    }

	public void SetBuffNum(int num){
		this.labelNum.text = num.ToString();
	}
}
