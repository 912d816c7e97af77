/*
 * Queues short text tips and shows them one at a time. Callers add text through
 * ShowTipsMsg(string, float), and text that duplicates an entry still waiting is dropped. Each
 * frame, Update checks the static queue and, once no object tagged MsgTips exists, instantiates
 * the tip prefab, removes the oldest entry and hands its text and duration to the prefab's
 * MsgTipsItem. The queue is static, so entries outlive this component.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonMesgTips : MonoBehaviour
{
    public class ShowMsg
    {
        public string msg;
        public float time;

        public ShowMsg(string m, float t = 2f)
        {
            msg = m;
            time = t;
        }
    }

    public static string SHOW_COMM_MSG_TIPS = "show_common_msg_tips";

    private static CommonMesgTips instance;

    private UILabel msgLabel;
    private UISprite msgSprite;
    private GameObject msgTips;

    public static List<ShowMsg> msgList = new List<ShowMsg>();

    void Awake()
    {
        instance = this;
    }

    public static CommonMesgTips GetInstance()
    {
        return instance;
    }

    // Use this for initialization
    void Start()
    {
        MsgTipsInit();
    }

    private void MsgTipsInit()
    {
        SetSpriteActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while the queue is not empty and no tip is on screen, so a queued
        // message waits until the current tip is gone.
        if (msgList != null && msgList.Count >= 1 && GameObject.FindGameObjectWithTag(AllPrefabsInfo.TIPS) == null)
        {
            ShowTipsMsg();
        }
    }

    public void ShowTipsMsg(string msg, float t = 2f)
    {
        StartShowMsg(new ShowMsg(msg, t));
    }

    private void StartShowMsg(ShowMsg obj)
    {
        AddToList(obj);
    }

    /// <summary>
    /// Compares only against queued entries, so text that matches the tip already on screen is
    /// still accepted.
    /// </summary>
    private void AddToList(ShowMsg msg)
    {
        for (int i = 0; i < msgList.Count; i++)
        {
            if (msgList[i].msg == msg.msg)
            {
                return;
            }
        }
        msgList.Add(msg);
    }

    private void ShowTipsMsg()
    {
        // Any existing tip is destroyed first, so a call through HiddenMsg replaces the current
        // tip instead of stacking a second one.
        GameObject oldTips = GameObject.FindGameObjectWithTag(AllPrefabsInfo.TIPS);
        if (oldTips)
        {
            Destroy(oldTips);
        }
        // The prefab is loaded once and cached in msgTips; later calls reuse it.
        if (msgTips == null)
        {
            msgTips = Resources.Load<GameObject>("Prefab/Common/MsgTips");
        }

        GameObject parent = null;
        // In the game scene the tip goes under the object tagged Root; elsewhere it goes under
        // this component's own object.
        if (Application.loadedLevelName == GameScene.GAME)
        {
            GameObject pg = GameObject.FindGameObjectWithTag("Root");
            parent = NGUITools.AddChild(pg, msgTips);
        }
        else
        {
            parent = NGUITools.AddChild(gameObject, msgTips);
        }
        if (msgList.Count <= 0)
        {
            return;
        }

        // Oldest first: entries leave in the order AddToList accepted them.
        ShowMsg showObj = msgList[0];
        msgList.RemoveAt(0);

        parent.GetComponent<MsgTipsItem>().SetData(showObj.msg, showObj.time);
    }

    public void HiddenMsg()
    {
        ShowEnd();
    }

    private void UpdateAlpha(float newValue)
    {
        msgSprite.alpha = newValue;
        msgLabel.alpha = newValue;
    }

    private void ShowEnd()
    {
        SetSpriteActive(false);
        ShowTipsMsg();
    }

    private void SetSpriteActive(bool isActive)
    {
        if (msgSprite != null)
        {
            msgSprite.gameObject.SetActive(isActive);
        }
        if (msgLabel != null)
        {
            msgLabel.gameObject.SetActive(isActive);
        }
    }
}
