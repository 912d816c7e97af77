using UnityEngine;

public class CliffLand : MonoBehaviour {
	
	private SpriteRenderer landSprite;
	private BoxCollider2D landCollider;

	void Awake()
	{
		Init ();
	}
	
	private void Init()
	{
		landSprite = gameObject.GetComponent<SpriteRenderer> ();
		landCollider = gameObject.GetComponent<BoxCollider2D> ();
	}

	// Use this for initialization
	void Start () {
		
		// The cliff stays hidden and has no collision until ShowCliffLand is called.
		landSprite.enabled = false;
		landCollider.enabled = false;

	}
	
	// Update is called once per frame
	void Update () 
    {
        //判断距离情况
        if (Time.frameCount % 30 == 0)
        {

            //跟进摄像机 销毁
            if (CheckIsDestroy())
            {
                // Drops the queue entry before recovery so the queue stays in step with the live
                // cliffs.
                UserInfos.GetInstance().DeleteCliffLandQueueItem();

                // Hiding it again means a pooled cliff starts inactive when it is reused.
                landSprite.enabled = false;
                landCollider.enabled = false;
                //回收这个对象
                ItemPool.GetInstance().Recover(this.gameObject.name, this.gameObject);
            }

        }

	}

    /// <summary>
    /// 判断距离并把他回收掉
    /// </summary>
    /// <returns><c>true</c>, if is destroy was checked, <c>false</c> otherwise.</returns>
    private bool CheckIsDestroy()
    {
        return (this.transform.position.x - Camera.main.transform.position.x) < TempValue.GetInstance().destoryDistance;
    }
	public void ShowCliffLand(){
		
		landSprite.enabled = true;
		landCollider.enabled = true;
		
	}
}
