/*
 * Logs the single generic type argument of List<int> once at start.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

public class TestSocket : MonoBehaviour {

    void Start()
    {
        Debug.Log(typeof(List<int>).GetGenericArguments()[0]);
    }

    void Update () {
		
	}
}
