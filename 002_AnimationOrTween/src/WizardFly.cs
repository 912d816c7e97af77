/*
 * Turns this object every frame to face the object tagged Player, using transforms cached in Awake
 * and Start.
 */
using UnityEngine;

public class WizardFly : MonoBehaviour {

    Transform myTransform;
    Transform carTransform;

    public int wizardFlySpeed = 3;

    void Awake()
    {
        myTransform = transform;
    }

	void Start () 
    {
        // Throws if nothing is tagged Player, because the lookup then returns null.
        carTransform = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update () 
    {
        myTransform.LookAt(carTransform);
	}
}
