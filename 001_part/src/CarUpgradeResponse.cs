/*
 * Reply to a car upgrade with the car id and its new level, a byte from 0 to 255, keyed like
 * CarUpgradeRequest.
 */
using UnityEngine;
using LitJson;

public class CarUpgradeResponse  : ResponseVo{
	
	private int _carId;
	public int carId
	{
		get { return this._carId; }
		set { this._carId = value; }
	}

	private byte _level;
	public byte level
	{
		get { return this._level; }
		set { this._level = value; }
	}

	public override void SetMsgKey(){
		this.module = (byte)SerNameEnum.Special;
		this.cmd = (byte)SerNameChildClassEnum.CarUpgrade;
    }
}
