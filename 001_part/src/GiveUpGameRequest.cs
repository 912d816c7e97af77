/*
 * Request keyed module 2, command 9 that carries a map from int keys to byte values, which stays
 * null until a caller assigns one.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiveUpGameRequest : RequestVO {

    private Dictionary<int,byte> _propDictionary;
	public GiveUpGameRequest()
	{
		
	}
    public Dictionary<int, byte> propDictionary
    {
        get { return _propDictionary; }
        set { this._propDictionary = value; }
    }
    public override void SetMsgKey()
    {
        base.module = 2;
        base.cmd = 9;
    }


}
