/*
 * Reply to FirstTopupRequest that carries only a pet list, using the same module and cmd.
 */
using System.Collections.Generic;

public class FirstTopupResponse : ResponseVo
{
	List<PlayerpetVO> _petList;
		
	//individual
	public List<PlayerpetVO> petList
	{
		get
		{
			return this._petList;
		}
		set
		{
			this._petList = value;
		}
	}
	
    public override void SetMsgKey()
    {
        this.module = 0x0D;
        this.cmd = 0x01;
    }
}
