using UnityEngine;

public class SmokePrefab : MonoBehaviour {

    private float lastTime = 0;

    // Use this for initialization
    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

	// Update is called once per frame
	void Update () {
        // Real time, so the 2 s lifetime ignores Time.timeScale.
        if (Time.realtimeSinceStartup - lastTime >= 2)
        {
            Destroy(this.gameObject);
        }
	}
}
