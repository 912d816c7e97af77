/*
 * Builds a level from RandomLandConfig.xml in streaming assets. showXml logs the map attributes,
 * then instantiates a prefab for each sprite or road entry. Each object is parented to the main
 * camera at a position derived from the entry's x and y. The trigger and Update handlers only
 * write log lines.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class TestXml : MonoBehaviour {
	public GameObject commonCorn;
	public GameObject gravityCorn;
	private GameObject camera;
	private GameObject ob;
	private static Dictionary<string, int> bt;



	void Start () {

	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// Logs only when the entry happens on a frame whose count is a multiple of 10.
		if(Time.frameCount % 10 == 0)
		{
			GLogger.LogError("==============sdfsdf=sdf=s=dfsdf=sdf=s=df=sd=fs=df=sdf=s=df==");
		}
	}

	void Update()
	{
		// The integer overload of Random.Range excludes its maximum, so this prints 2 or 3 on
		// every frame.
		GLogger.Log("========================== " + Random.Range(2,4));
	}

    

	/// <summary>
	///  加载XML配置坐标
	/// </summary>
	public void showXml()
	{
	    // The main camera is looked up once and cached. Every created object becomes its child, so
	    // the positions below are local to the camera.
	    if (camera == null) camera = Camera.main.gameObject;
	    string path = UnityEngine.Application.streamingAssetsPath + "/Config/RandomLandConfig.xml";
		
	    // A missing file does nothing and logs nothing.
	    if (File.Exists (path)) {
			XmlDocument doc = new XmlDocument ();
			doc.Load (path);
			
			XmlNode mapNode = doc.SelectSingleNode ("map");
			XmlElement mapElement = (XmlElement)mapNode;
			Debug.Log ("mapWidth :" + mapElement.GetAttribute ("mapWidth"));
			Debug.Log ("mapHeight :" + mapElement.GetAttribute ("mapHeight"));
			Debug.Log ("mapTitleWidth :" + mapElement.GetAttribute ("mapTitleWidth"));
			Debug.Log ("mapTitleHeight :" + mapElement.GetAttribute ("mapTitleHeight"));
			
			XmlNodeList nl = doc.SelectSingleNode ("map").ChildNodes;
			foreach (XmlNode xn in nl) {
				Debug.Log ("NAME :" + xn.Name);
				
				switch (xn.Name) {
				case "sprite":
					
					foreach (XmlElement xe in xn) {
						
						Debug.Log (xe.GetAttribute ("x"));
						Debug.Log ("====== x: " + xe.GetAttribute ("x") + " y: " + xe.GetAttribute ("y") +  " resource: " + xe.GetAttribute ("resource") + " type: " + xe.GetAttribute ("type"));

						/**怪物*/
						int spriteType = int.Parse( xe.GetAttribute("type"));
						// type picks the prefab folder. Values outside 1 to 5 are ignored because
						// the switch has no default.
						switch(spriteType)
						{
						/**Dusk*/
						case 1:
							// Editor coordinates are shifted and scaled. For x=220 and y=150,
							// local x is (220-20)/100+100 = 102 and y is -1.5; z is fixed at 5.
							float xx = (float.Parse(xe.GetAttribute("x")) - 20)/100 + 100;
							float yy = - float.Parse(xe.GetAttribute("y"))/100;
							ob = GameObject.Instantiate(ResManager.Load("Prefab/Monster/Dusk1/"+xe.GetAttribute("resource"))) as GameObject;
							ob.transform.parent = camera.transform;
							ob.transform.localPosition = new Vector3(xx,yy,5);
							
							break;
						/**CommonCorn*/
						case 2:
							float x_1 = (float.Parse(xe.GetAttribute("x")) - 20)/100 + 100;
							float y_1 = - float.Parse(xe.GetAttribute("y"))/100;
							
							
							ob = GameObject.Instantiate(ResManager.Load("Prefab/Monster/Corn/CommomCorn/"+xe.GetAttribute("resource"))) as GameObject;

							ob.transform.parent = camera.transform;
							// This type is raised by 0.35 on y, while the coin and potion entries
							// below use 0.31.
							ob.transform.localPosition = new Vector3(x_1,y_1 + 0.35f,5);
							
							break;
						/**gravityCorn*/
						case 3:
							float x_2 = (float.Parse(xe.GetAttribute("x")) - 20)/100 + 100;
							float y_2 = - float.Parse(xe.GetAttribute("y"))/100;
							
							
							ob = GameObject.Instantiate(ResManager.Load("Prefab/Monster/Corn/GravityCorn/"+xe.GetAttribute("resource"))) as GameObject;
							ob.transform.parent = camera.transform;
							ob.transform.localPosition = new Vector3(x_2,y_2,5);
							
							break;
						/**金币*/
						case 4:

							float x_4 = (float.Parse(xe.GetAttribute("x")) - 20)/100 + 100;
							float y_4 = - float.Parse(xe.GetAttribute("y"))/100;


							// Types 4 and 5 ignore the resource attribute and both load
							// ExtraProp1.
							ob = GameObject.Instantiate(ResManager.Load("Prefab/ExtraProp/ExtraProp1")) as GameObject;
							ob.transform.parent = camera.transform;
							ob.transform.localPosition = new Vector3(x_4,y_4 + 0.31f,5);

							break;
						/**药水*/
						case 5:

							float x_5 = (float.Parse(xe.GetAttribute("x")) - 20)/100 + 100;
							float y_5 = - float.Parse(xe.GetAttribute("y"))/100;
							
							
							ob = GameObject.Instantiate(ResManager.Load("Prefab/ExtraProp/ExtraProp1")) as GameObject;
							ob.transform.parent = camera.transform;
							ob.transform.localPosition = new Vector3(x_5,y_5 + 0.31f,5);
							
							break;
						}

						

						
					}
					
					break;
				case "road":
					
					foreach (XmlElement xe in xn) {
						
						Debug.Log (xe.GetAttribute ("x"));

						/**场景*/
						int roadType = int.Parse(xe.GetAttribute("type"));

						// Only road type 0 creates anything; other types are parsed and skipped.
						switch(roadType)
						{

						case 0:
							float x = (float.Parse(xe.GetAttribute("x")) - 20)/100 + 100;
							float y = - float.Parse(xe.GetAttribute("y"))/100;
							string res = xe.GetAttribute("resource");
							

							//创建障碍物
							ob = GameObject.Instantiate(ResManager.Load("Prefab/Land/Dusk/"+res)) as GameObject;

							

							// Cliff pieces are created with their SpriteRenderer disabled, so they
							// exist in the scene but are not drawn.
							if(res == "MinCliff" || res == "Cliff")
							{
								ob.GetComponent<SpriteRenderer>().enabled = false;
							}

							



							/**创建Gameobjet到场景中*/
							ob.transform.parent = camera.transform;
							ob.transform.localPosition = new Vector3(x,y,5);
							
							break;
						
						}
						
					}
					
					break;
				}
				
			}
	    }
	
	}

	




}
