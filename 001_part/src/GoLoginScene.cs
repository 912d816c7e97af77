/*
 * Boot component. Start brings up the facade, sets the socket's host and port and starts XML
 * parsing. It then waits for ResourcesUpdate to finish loading resources, then code, before
 * switching to the Login scene. Each wait checks a busy flag; while loading is still going on, it
 * stores itself as the matching completion callback.
 */
using UnityEngine;

public class GoLoginScene : MonoBehaviour {

	void Start () {
        
		ApplicationFacade.GetInstance().StartUp();
		NetworkSocket.GetInstance().SetHostAndPort(CoreConstant.IP, CoreConstant.PORT);
		
		ParseAllXML();
		
        WaitLoadResources();
	}
    //等待加载资源
    void WaitLoadResources()
    {
        GLogger.LogWarning(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>正在加载资源。。。");
        if (!ResourcesUpdate.GetInstance().isLoadingResources)
        {
            WaitLoadCode();
        }
        else
        {
            // Re-entry is the retry: when finishResources is invoked, this method checks
            // isLoadingResources again and either moves on or re-registers.
            ResourcesUpdate.GetInstance().finishResources = WaitLoadResources;
        }
    }

    //等待加载代码
    void WaitLoadCode()
    {
        GLogger.LogWarning(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>正在加载代码。。。");
        if (!ResourcesUpdate.GetInstance().isLoadingCode)
        {
            LoadingResourcesTip();
        }
        else
        {
            ResourcesUpdate.GetInstance().finishCode = WaitLoadCode;
        }
    }
	
	
    //资源加载提示
	void LoadingResourcesTip()
    {   
        GLogger.LogWarning(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>资源加载完成!");
        ChangeScene.GetInstance().Next("Login");
	}

    //--------------------------------------------方法定义区--------------------------------------------
	void ParseAllXML()
    {
		ParseXMLManager.GetInstance().StartParseXML();
	}

	void PlayBgMusic()
    {
		AudioMngr.GetInstance().PlayMusic("menu");
	}
}
