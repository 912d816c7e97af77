/*
 * Downloads text with Unity's WWW inside a coroutine and hands it to a callback. The component
 * that last ran Awake serves as the shared instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownloadText : MonoBehaviour
{
    private static DownloadText text = null;

    public DownloadText.HandleFinishDownload textHandler;

    private void Awake()
    {
        text = this;
    }

    public static DownloadText GetInstance()
    {
        if (text == null)
        {
        }
        return text;
    }

    /// <summary>
    /// Polls once per frame until done, then passes the text, an empty string and isUpdate to
    /// finishFun before disposing the request.
    /// </summary>
    public IEnumerator DownLoad(string url, HandleFinishDownload finishFun, bool isUpdate = false)
    {
        WWW uW = new WWW(url);
        while (!uW.isDone)
        {
            yield return null;
        }
        yield return uW.text;
        if (finishFun != null)
        {
            finishFun(uW.text, "", isUpdate);
        }
        uW.Dispose();
    }
    public delegate void HandleFinishDownload(string www, string str, bool flag);
}
