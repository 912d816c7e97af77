/*
 * Rotates the object about z every frame and logs three frame-time measures. A reflection helper
 * looks up TestInvoke by name and calls it on a new instance.
 */
using System;
using System.Reflection;
using UnityEngine;

public class TestRandom : MonoBehaviour {
    DateTime d1;

    private int singleLevelXmlCount = 1;
    public string str = "222";



    // Use this for initialization
    void Start () {

        GLogger.LogError("========================== parent transform " + transform.position);
        // Restores normal time scale at start.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update () {

        // Unscaled delta keeps the turn at 4 degrees per second whatever Time.timeScale is.
        transform.Rotate(new Vector3(0, 0, 4) * Time.unscaledDeltaTime);
        GLogger.LogError("**************************Time.deltaTime " + Time.deltaTime);
        GLogger.LogError("************Time.unscaledDeltaTime " + Time.unscaledDeltaTime);
        GLogger.LogError("*****Time.smoothDeltaTime " + Time.smoothDeltaTime);
    }

    void TestCurrentInvoke() {
        TestRandom testRandom = new TestRandom();
        Type type = testRandom.GetType();

        var t = Activator.CreateInstance(type);
        MethodInfo methodInfo = type.GetMethod("TestInvoke");
        methodInfo.Invoke(t,null);
    }

    public void TestInvoke() {
    }
}
