/*
 * Empty component: its constructor and Start do nothing.
 */
using UnityEngine;

public class Skills : MonoBehaviour{
    public Skills(){

    }

    void Start(){
        
    }
}
