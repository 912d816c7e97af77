/*
 * Unity component for one award icon. On Awake it takes a label and a sprite from the sibling
 * GetCommponent by slots 0 and 1. SetIconValue later writes text and a sprite name into them.
 */
using UnityEngine;

public class AwardIcon : MonoBehaviour
{
    //--------------------------------------------变量定义区--------------------------------------------
    public UILabel num;
    public UISprite icon;

    //--------------------------------------------主函数定义区--------------------------------------------
    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        this.Init();
    }

    void Init()
    {
        GetCommponent tempCommonet = GetComponent<GetCommponent>();
        num = tempCommonet.GetDefaultGB<UILabel>(0);
        icon = tempCommonet.GetDefaultGB<UISprite>(1);
    }
    void Start()
    { }

	/// <summary>
	/// Must run after Awake, since num and icon are only filled in Init; any values the inspector
	/// put in those fields are overwritten there.
	/// </summary>
	public void SetIconValue(string _Num, string _icon)
    {
        this.num.text = _Num;
        this.icon.spriteName = _icon;
    }
}
