/*
 * MonoBehaviour that posts device and appKey form fields to a login endpoint. When the JSON reply
 * has code 200, it passes the returned user's device, appKey, userId and nickname to the
 * checkLogin delegate. Awake stores the component in a static field that GetInstance returns, and
 * Start keeps its GameObject alive across scene loads. Both public entry points start the same
 * POST coroutine; SingInPressed also adds a name field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class HttpLogin : MonoBehaviour
{
    public delegate void CheckLogin (string device, string appKey, int userId, string nickName);
    private static HttpLogin instance;
    public HttpLogin.CheckLogin checkLogin;

    void Awake ()
    {
        // The HttpLogin that wakes last replaces any earlier one, and GetInstance returns null
        // before any Awake has run.
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public static HttpLogin GetInstance ()
    {
        return instance;
    }

    public void LoginPressed (string _device, string _appKey)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        values.Add("device", _device);
        values.Add("appKey", _appKey);
        StartCoroutine(POST("http://login.example/api/users/devuceLogin", values));
    }

    public void SingInPressed (string _device, string _appKey)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        // The device string is also sent as the name, and the URL is the same one LoginPressed
        // uses.
        values.Add("name", _device);
        values.Add("device", _device);
        values.Add("appKey", _appKey);
        StartCoroutine(POST("http://login.example/api/users/devuceLogin", values));
    }

    IEnumerator POST (string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);
        yield return www;
        if (www.error != null){
            GLogger.Log("error is :" + www.error);
        }else{
            JsonData jsonParse = JsonMapper.ToObject(www.text);
            int ret = (int)jsonParse["code"];
            // Reads user before checking the code, so the reply is expected to hold both keys.
            JsonData jsonObj = jsonParse["user"];
            if (ret == 200) {
                // With no subscriber set, a successful login has no effect beyond parsing.
                if(checkLogin != null){
                    checkLogin((string)jsonObj["device"], (string)jsonObj["appKey"], (int)jsonObj["userId"], (string)jsonObj["nickname"]);
                }
            }else{
                // Any code other than 200 shows a tip message for 2.0 seconds instead of calling
                // checkLogin.
                CommonMesgTips.GetInstance().ShowTipsMsg("服务器异常!", 2.0f);
            }
        }
    }
}
