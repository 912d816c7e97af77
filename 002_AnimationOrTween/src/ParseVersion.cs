/*
 * Holds version info read from JSON and reads numbers out of it. Awake registers the component
 * that GetInstance returns, and LoadVersion must fill ver before any getter runs. The getters
 * split the dotted version string, so "1.4.27" gives resource version 4 and code version 27.
 */
using UnityEngine;
using System;
using LitJson;

public class Version{
	public string version;
	public string platformType;
	public bool isRelease;
	public bool isRecharge;
	public string ResUrl;
}

public class ParseVersion : MonoBehaviour {
	//这个属性用于存储那些需要持久存在的数据，在单例模式中应用比较广泛。
	private static ParseVersion instance;
	public Version ver = null;
	private string[] versionNum;

	public static ParseVersion GetInstance ()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public void LoadVersion(string versionInfo)
	{
		ver = LitJson.JsonMapper.ToObject<Version>(versionInfo);
	}

	public int GetCodeVersionNum()
	{
		int version = 0;
		versionNum = ver.version.Split('.');
		version = int.Parse(versionNum[2]);
		return version;
	}
	
	public int GetResVersionNum()
	{
		int version = 0;
		versionNum = ver.version.Split('.');
		version = int.Parse(versionNum[1]);
		GLogger.LogWarning("资源版本号：" + version);
		return version;
	}
	
	public int GetPlatformType()
	{
		int platformType = 0;
		platformType = int.Parse(ver.platformType);
		return platformType;
	}
	
	
		
}
