/*
 * Reply to module 2, command 3 that carries a guide count; GameProxy republishes it as the Game
 * notification.
 */
using UnityEngine;

public class GameRes : ResponseVo {
    private int _guideCount;
	public GameRes()
	{
		
	}

    public int guideCount
    {
        get { return _guideCount; }
        set { this._guideCount = value; }
    }
    public override void SetMsgKey()
    {
        this.module =2;
        this.cmd = 3;
    }

}
