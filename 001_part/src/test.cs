/*
 * Component that logs a fixed warning through GLogger when Start runs.
 */
using UnityEngine;

public class Test : MonoBehaviour {

    public GameObject gb;
    public string str;
    public int int_s;
    public float float_s;

    // Use this for initialization
    void Start () {
        GLogger.LogWarning("ppppppppppppppppppppp");
    }
}
