/*
 * Drives one collectible pickup: SetPropAttribute loads its sprite from Resources by name and
 * records a type and propId for that name, which collision code can read through GetPropType and
 * GetPropId before calling DestroySelf. Independently, Update removes the object once it has
 * scrolled more than 20 units left of the main camera.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 奖励事件:Doller
/// </summary>
public class AwardEvent : MonoBehaviour {
    public SpriteRenderer sprites;

    int propId;  //用于判断是否是相关道具

    int type;    //type表示道具具体类型

    private string name;

    private static Dictionary<string, int> bk;
    void Update()
    {
        // The bound is tested only on every 30th frame, so an object can stay alive up to 29
        // frames after passing it.
        if (Time.frameCount % 30 == 0 && CheckIsDestroy())
            DestroySelf();
    }
    //判断是否超出destoryX边界
    bool CheckIsDestroy()
    {
        // Example: an object at x = 5 with the camera at x = 30 gives -25, below -20, so it is
        // destroyed; Camera.main must exist for this check.
        return transform.position.x - Camera.main.transform.position.x < -20;
    }

    /// <summary>
    /// 通过字符串设定它是什么道具
    /// </summary>
    /// <param name="spriteName"></param>
    public void SetPropAttribute(string spriteName)
    {
        // If no sprite exists at that path, Resources.Load returns null and the renderer shows
        // nothing, but the ids are still set.
        sprites.sprite = Resources.Load<Sprite>("GameProp/Extra/" + spriteName);
        SetPropId(spriteName);
    }


   
    //设置相对应id
    void SetPropId(string spriteName)
    {
        // A name matching no case leaves type and propId unchanged, which is 0 on a fresh
        // component.
        switch (spriteName)
        {
            case "doubleCorn":
                {
                    type = 7;
                    propId = 0;
                    break;
                }
            case "absorbAllCorn":
                {
                    type = 9;
                    propId = 0;
                    break;
                }
            //上升10s
            case "carFly200":
                {
                    type = 1;

                    propId = 0;

                    break;

                }
            //上升15s
            case "carFly500":
                {
                    type = 2;

                    propId = 0;

                    break;

                }
            //上升20s
            case "carFly700":
                {
                    type = 3;

                    propId = 0;

                    break;

                }
            case "corn200":
                {
                    type = 4;

                    propId = 0;

                    break;

                }
            case "corn350":
                {
                    type = 5;

                    propId = 0;
                    break;

                }
            case "corn650":
                {
                    type = 6;

                    propId = 0;
                    break;

                }
            case "diamond":
                {
                    type = 8;

                    propId = 0;
                    break;

                }

			/**
			 * 1. 作为奖励道具类型的  7以后几个 type <=== propId
			 * 
			 * 2.作为具体道具的  7以后几type <===> propId
			 */
            case "Flying":
                {
                    // Concrete props pair types 10–14 with ids one to one: carLight 10/40001,
                    // shock 11/40002, stopBoss 12/40003, Flying 13/40004, protectCorn 14/40005;
                    // the reward-style names above all use propId 0.
                    propId = 40004;
                    type = 13;
                    break;
                }
            case "protectCorn":
                {
                    propId = 40005;
                    type = 14;
                    break;
                }
            case "shock":
                {
                    propId = 40002;
                    type = 11;
                    break;
                }
            case "stopBoss":
                {
                    propId = 40003;
                    type = 12;
                    break;
                }
            case "carLight":
                {
                    propId = 40001;
                    type = 10;
                    break;
                }
        }
    }
    /// <summary>
/// 获取特定道具id

/// </summary>
/// <returns></returns>
	/**
	 * props里面的具体道具id
	 */
    public int GetPropId()
    {
        // Returns 0 for reward-style pickups and 40001–40005 for concrete props.
        return propId;
    }
	/// <summary>
    /// 获取道具类型（用来选择不同图片）

    /// </summary>
    /// <returns></returns>
	/**
	 * 用以根据类型选取不同图片
	 */
    public int GetPropType()
    {
        return type;
    }
	/// <summary>
	/// 自身销毁接口（碰撞之后调用）
	/// </summary>
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}
