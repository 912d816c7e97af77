/*
 * Static helpers for the NGUI interface and for file access: clearing child lists, stacking popups
 * under mask panels, building paths, random names, keyword checks, reading text and loading
 * scenes. PopupComponent and removePopupComponent work as a pair, because the latter destroys the
 * mask that the former wraps around a popup. GetRandomName reads strText, which GetRandomNames
 * must fill first.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class GameUtils {
		public static string strText = null;
	//清除列表组件
	public static void ClearUIGrideList(GameObject gridParent, UIGrid uiGride)
	{
		// Walks children from the last index down, so removing one does not shift the indices
		// still to visit.
		for (int i = gridParent.transform.childCount - 1; i >= 0; --i)
		{
			GameObject child = gridParent.transform.GetChild(i).gameObject;
			NGUITools.Destroy(child);
			// Detaching takes the child out of the hierarchy at once, while Unity finishes
			// destruction later in the frame, so Reposition no longer lays it out.
			child.transform.parent = null;
		}
		uiGride.Reposition();
	}
	//清除列表组件
	public static void ClearUITableList(GameObject gridParent, UITable uiTable)
	{
		for (int i = gridParent.transform.childCount - 1; i >= 0; --i)
		{
			GameObject child = gridParent.transform.GetChild(i).gameObject;
			NGUITools.Destroy(child);
			child.transform.parent = null;
		}
		uiTable.Reposition();

	}
	//清空容器
	public static void ClearContainer(GameObject parentContainer)
	{
		if(parentContainer.transform.childCount <= 0)
			return;
		for (int i = parentContainer.transform.childCount - 1; i >= 0; --i)
		{
			GameObject child = parentContainer.transform.GetChild(i).gameObject;
			NGUITools.Destroy(child);
			child.transform.parent = null;
		}
	}

	public static void PopupComponent(GameObject childObject, GameObject parent = null,bool isModel = false, int depth = 1000)
	{
		int depthLayer = depth;
		
		//先取得UIRoot的摄像机layer
		if (parent == null)
		{
			// With no parent given, the popup goes under the first UIRoot found that has a child
			// named Camera.
			UIRoot[] roots = GameObject.FindObjectsOfType<UIRoot>();
			for (int i = 0; i < roots.Length; ++i)
			{
				Transform cam = roots[i].transform.FindChild("Camera");
				if (cam != null)
				{
					parent = cam.gameObject;
					break;
				}
			}
		}
		
		//mask mask prepare
		GameObject MaskPanel_ = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/MaskPanel/MaskPanel"));
		
		//判断是否已有mask
		int MaskCount = 0;
		
		//取得子对象的数量
		int iii = parent.transform.childCount;
		// Counts the masks already present, matched by name because instantiated copies keep the
		// prefab name. It keeps the highest depth among those masks and the requested depth.
		for (int j = 0; j < iii; ++j)
		{
			
			//判断是否有mask名称的对象
			if (parent.transform.GetChild(j).name.IndexOf("MaskPanel") >= 0)
			{
				
				//取得已存在的mask的数量
				MaskCount += 1;
				
				//获取已有的UIPanel，获取其depth
				int len = parent.transform.GetChild(j).GetComponent<UIPanel>().depth;
				if (len > depthLayer)
				{
					depthLayer = len;
				}
			}
		}
		
		//获取childnode中的所有UIPanel，并重新设定depth
		UIPanel[] childpanels = childObject.GetComponentsInChildren<UIPanel>();
		for (int i = 0; i < childpanels.Length; ++i)
		{
			// Example: depth 1000 with two masks at 1000 and 1010 gives depthLayer 1010 and
			// MaskCount 2. The new mask then gets depth 1030 and the popup's panels get 1031, 1032
			// and so on.
			childpanels[i].depth = depthLayer+MaskCount*10+(i+1);
		}
			
		//设置弹出框的depth
		MaskPanel_.GetComponent<UIPanel>().depth = depthLayer + MaskCount * 10;
		
		//设置对话框的点击事件
		MaskPanel_.GetComponent<MaskPanel>().disableOnClick(isModel);
		
		//设置位置及父子关系等等
		MaskPanel_.transform.parent = parent.transform;

		MaskPanel_.layer = parent.gameObject.layer;
		// Each further mask sits 30 units nearer in z, e.g. -140 for the third, and the popup sits
		// a further -50 inside it.
		MaskPanel_.transform.localPosition = new Vector3(0,0,-80 - 30 * MaskCount);
		MaskPanel_.transform.localRotation = Quaternion.identity;
		MaskPanel_.transform.localScale = Vector3.one;
		childObject.transform.parent = MaskPanel_.transform;
		childObject.transform.localPosition = new Vector3(0.0f, 0.0f, -50);
		childObject.transform.localRotation = Quaternion.identity;
		childObject.transform.localScale = Vector3.one;
		childObject.layer = MaskPanel_.layer;
	}

	public static void removePopupComponent(GameObject popupChild)
	{
		if (popupChild == null) { return;}
		// Destroys the popup's parent, which is the mask made by PopupComponent, and that takes
		// the popup with it.
		NGUITools.Destroy(popupChild.transform.parent.gameObject);
	}

	public static string GetAssetPath()
	{
		string assetUrl = Application.streamingAssetsPath;
		return assetUrl;
	}
	public static string GetDocumentsPath()
	{
		string docUrl = "file://" + Application.persistentDataPath;
		GLogger.Log("==========documents " + docUrl);
		return docUrl;
	}
	public static string GetStreamingAssetsPath()
	{
		string docUrl = Application.streamingAssetsPath;
		GLogger.Log("==========documents " + docUrl);
		return docUrl;
	}


	public static string GetRandomName()
	{
		
		string name = string.Empty; 
		// strText must hold two comma-separated parts, each a |-separated list; a pick from the
		// second part comes first in the result, and a pick from the first part follows it.
		string[] strArr = strText.Split(','); 
		string[] sShortName = strArr[0].Split('|'); 
		string[] sSurName = strArr[1].Split('|');
		name = sSurName[Random.Range(0, sSurName.Length)] + sShortName[Random.Range(0, sShortName.Length)];
		
		return name;
	}
	
	public static void GetRandomNames(string www,string str,bool flag)
	{
		strText = www;
	}
	
	public static bool isKeyWords(string userName)
	{
				string textValue = null;
				string path = GetAssetPath() + "/Config/KeyWords.txt";
				WWW www = new WWW (path);
				while(!www.isDone){} 
				textValue = www.text;   
			
				// Keywords are |-separated; the name matches if it contains any one of them as a
				// case-sensitive substring.
				string[] sKey = textValue.Split('|');
		
				for(int i =0 ; i< sKey.Length; i++)
				{
					bool contain = userName.Contains(sKey[i]);
					if(contain == true)
				        {
							return true;   
				        }
				 }
		return false;

  }
	
			 public static string GetTextAtPath(string path)  
        {  
             string text = string.Empty;  
    
             StreamReader r = null ;  
             try {  
                 r = File.OpenText(path);  
             } catch (System.Exception ex) {  
                 GLogger.LogError(ex.ToString());  
                 // Returns null, not an empty string, when the file cannot be opened, after
                 // logging the error.
                 return null;  
             }
		         text = r.ReadToEnd(); 
             r.Close();  
             return text;  
         }  

	
	
	public static IEnumerator LoadNextScene (string level) {
		
		//create a async operation and transmit the scene
	    AsyncOperation load = Application.LoadLevelAsync(level);
		
		//progress will to 0.9f when the level has been loaded 
		load.allowSceneActivation = false;
		
		//if async operation not finish
		while (load.progress < 0.9f)
		{
			// With activation held back, progress stops at 0.9 once loading ends, so the loop
			// waits for that value before allowing the switch.
			yield return null;
		}
			GLogger.Log("loading ........" + load.progress);
		//set  load allow be finish  
		load.allowSceneActivation = true;
	}
}
