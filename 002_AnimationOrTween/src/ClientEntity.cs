/*
 * Plain property bag pairing a string codeId with a float value and a description.
 */
using UnityEngine;
using LitJson;


public class ClientEntity {
    public ClientEntity(){
    }
    public string codeId {
        get;
        set;
    }
    public float value {
        get;
        set;
    }
    public string desc {
        get;
        set;
    }
}
