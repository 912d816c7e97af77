/*
 * Names the chosen pet's id. SetMsgKey tags it as module 11, command 2, the same key
 * SelectedPetResponse uses.
 */
using System;
/// <summary>
/// 模块号为11,
/// </summary>
public class SelectedPetRequest : RequestVO
{
    private int _SelectedPetId;

    public int SelectedPetId
    {
        get { return _SelectedPetId; }
        set { _SelectedPetId = value; }
    }

    public override void SetMsgKey()
    {
        this.module = (Byte)11;
        this.cmd = (Byte)2;
    }
}
