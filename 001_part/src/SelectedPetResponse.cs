/*
 * Reply for module 11, command 2, carrying the selected pet's id; SelectedPetProxy forwards it as
 * SelectedPetView.
 */
using System;

/// <summary>
/// 返回对应网络协议
/// </summary>
public class SelectedPetResponse : ResponseVo
{
     private int _SelectedPetID;     //被选中的宠物

    public int SelectedPetID
    {
        get { return _SelectedPetID; }
        set { _SelectedPetID = value; }
    }

    public override void SetMsgKey()
    {
        this.module = (Byte)11;
        this.cmd = (Byte)2;
    }

}
