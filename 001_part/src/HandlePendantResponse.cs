/*
 * Three response shapes, each keyed to module 3 by SetMsgKey, with commands 4, 1 and 3 in turn;
 * HandlePendantProxy and HandleProp0Proxy pair the first two with handlers.
 */
using System.Net.Sockets;
using LitJson;
using System.Collections.Generic;

public class HandlePendantResponse:ResponseVo
{
	/// <summary>
	/// These are two separate lists, and nothing here keeps their lengths or order in step.
	/// </summary>
	private List<int> _propIdList;
	private List<byte> _isEquipedList;
	public HandlePendantResponse(){
	}
	
	public List<int> propIdList
	{
		get{ return _propIdList; }
		set{ _propIdList = value; }
	}
	
	public List<byte> isEquipedList
	{
		get{ return _isEquipedList; }
		set{ _isEquipedList = value; }
	}
	public override void SetMsgKey()
	{
		module = 3;
		cmd = 4;
	}
}

/*死道具*/
public class HandleProp0Response:ResponseVo
{
	private int _propId;
	private byte _isEquiped;
	public HandleProp0Response(){
	}
	
	public int propId
	{
		get{ return _propId; }
		set{ _propId = value; }
	}
	
	public byte isEquiped
	{
		get{ return _isEquiped; }
		set{ _isEquiped = value; }
	}
	public override void SetMsgKey()
	{
		module = 3;
		cmd = 1;
	}
}

public class PropChangeResponse:ResponseVo
{
	/// <summary>
	/// The equipment proxies' EquipmentsResponse methods read this list through an as cast.
	/// </summary>
	private List<PropVO> _resultList;
	public PropChangeResponse(){
	}
	
	public List<PropVO> resultList
	{
		get{ return _resultList; }
		set{ _resultList = value; }
	}
	public override void SetMsgKey()
	{
		module = 3;
		cmd = 3;
	}
}
