/*
 * Request message holding the role id to upgrade, keyed to the Special module and the RoleUpgrade
 * command.
 */
using UnityEngine;
using LitJson;

public class RoleUpgradeRequest : RequestVO{

	private int _roleId;
	public int roleId
	{
		get { return this._roleId; }
		set { this._roleId = value; }
	}
	
	public override void SetMsgKey(){
		base.module = (byte)SerNameEnum.Special;
		base.cmd = (byte)SerNameChildClassEnum.RoleUpgrade;
	}
}
