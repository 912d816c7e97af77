/*
 * Shares one lazily created object holding the buyCarOrRoleTips flag, though its public
 * constructor also allows separate instances.
 */
using UnityEngine;

public class UIManager  {
	
	static UIManager instance = null;

	public bool buyCarOrRoleTips = false;

	public UIManager ()
	{
			
	}
	
	public static UIManager GetInstance ()
	{
		if (instance == null) {
			instance = new UIManager ();
		}
		
		return instance;
	}
}
