/*
 * Request message holding the car id to upgrade, keyed to the Special module and the CarUpgrade
 * command.
 */
using UnityEngine;
using LitJson;

public class CarUpgradeRequest : RequestVO{

	private int _carId;
	public int carId
	{
		get { return this._carId; }
		set { this._carId = value; }
	}
	
	public override void SetMsgKey(){
		base.module = (byte)SerNameEnum.Special;
		base.cmd = (byte)SerNameChildClassEnum.CarUpgrade;
	}
}
