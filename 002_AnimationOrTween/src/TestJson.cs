/*
 * Start logs a fixed joined string. The Get coroutine fetches a search URL and logs either the
 * request error or the response text.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TestJson : MonoBehaviour {

    public TextAsset jsontext;

    // Use this for initialization
    void Start () {

        Debug.LogError("122" + string.Empty + "ssdfsdf");
    }

    private IEnumerator Get() {

        string url = "https://www.baidu.com/s?wd=C";
        WWW www = new WWW(url);
        yield return www;

        if (www.error != null)
        {
            GLogger.LogError(www.error);
        }
        else
        {
            GLogger.LogError(">>>>>>>>>>> "+ www.text);
        }
    }
}
/// <summary>
/// Plain holder of three string fields.
/// </summary>
class TestData
{
    public string name;
    public string age;
    public string address;
}
