/*
 * Tip popup whose close button is wired in Start; pressing it plays a button sound and destroys
 * the whole popup object.
 */
using UnityEngine;

public class GameTips : MonoBehaviour
{  

    public UILabel tipDes;
    //按钮
    public UISprite closeBtn;

    // Use this for initialization
    void Start()
    { 
        UIEventListener.Get(closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(CloseHandler);
    }
    private  void CloseHandler(GameObject ob)
    {
        AudioMngr.GetInstance().PlayEffect("UIEffect/ui_menu_button_01");
        Destroy(gameObject);
    }
}
