/*
 * Pooled popup with a sprite and a label. It sends itself back to ItemPool once 1.5 seconds of
 * Update time have passed.
 */
using UnityEngine;

public class BossDialog : MonoBehaviour {

    UISprite sprite;
    UILabel label;

    float destroyTime = 1.5f;

    void Awake(){
        Init();
    }
    
    private void Init()
    {
        GetCommponent getComponent = GetComponent<GetCommponent>();
        sprite = getComponent.GetDefaultGB<UISprite>(0);
        label = getComponent.GetDefaultGB<UILabel>(1);
    }
	
	public void SetLabel(string content){
		label.text = content;
	}
	
	// Update is called once per frame
	void Update () {
        destroyTime -= Time.deltaTime;
        if (destroyTime <= 0)
        {
            DestroySelf();
        }
	}

    public void DestroySelf()
    {
        // The timer and transform are reset before Recover because the pool reuses this object;
        // otherwise a reused popup would start with an expired timer.
        destroyTime = 1.5f;
       
        transform.localRotation = Quaternion.identity;
		transform.localPosition = Vector3.one;
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }
}
