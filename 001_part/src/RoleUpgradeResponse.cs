/*
 * Reply to a role upgrade with the role id and its new level, a byte from 0 to 255, keyed like
 * RoleUpgradeRequest.
 */
using UnityEngine;
using LitJson;

public class RoleUpgradeResponse  : ResponseVo{
	
	private int _roleId;
	public int roleId
	{
		get { return this._roleId; }
		set { this._roleId = value; }
	}

	private byte _level;
	public byte level
	{
		get { return this._level; }
		set { this._level = value; }
	}
	
	public override void SetMsgKey(){
		this.module = (byte)SerNameEnum.Special;
		this.cmd = (byte)SerNameChildClassEnum.RoleUpgrade;
    }
}
