/*
 * Reply to the module 2, command 5 request, carrying the player's diamond count; GameProxy
 * republishes it as BuyLifeRestartView.
 */
using UnityEngine;

public class BuyLifeRestartResponse : ResponseVo {

	public BuyLifeRestartResponse()
	{
		
	}

    private int _playerDiamond;

    public int playerDiamond
    {
        get { return _playerDiamond; }
        set { this._playerDiamond = value; }
    }

    public override void SetMsgKey()
    {
        this.module = 2;
        this.cmd = 5;
    }

}
