/*
 * Pooled starting ground piece that, every 30 frames, checks whether its end marker has fallen far
 * enough behind the main camera. When it has, the piece turns its renderer and colliders back on
 * and returns itself to ItemPool under its object name.
 */
using UnityEngine;

public class StartLand : MonoBehaviour
{
    public Transform end;

    SpriteRenderer sr;
    PolygonCollider2D pc2d;
    EdgeCollider2D edgeCollider2D;

	void Awake () 
    {
        Init();
	}

    /// <summary>
    /// The end marker is the first default object of GetCommponent.
    /// </summary>
    void Init()
    {
        GetCommponent getComponent = GetComponent<GetCommponent>();
        end = getComponent.defaultGameObject[0].transform;
        
        sr = gameObject.GetComponent<SpriteRenderer>();
        pc2d = gameObject.GetComponent<PolygonCollider2D>();
        edgeCollider2D = gameObject.GetComponent<EdgeCollider2D>();
    }
	// Update is called once per frame
	void Update () 
	{
		// Runs only on frames whose count is divisible by 30, to space out the check.
		if (Time.frameCount%30 == 0)
		{
			if (CheckIsDestroy())
			{
				// Re-enables any disabled parts so the piece is whole when reused from the pool.
				if (!sr.enabled || !pc2d.enabled || !edgeCollider2D.enabled)
				{
					sr.enabled = true;
					pc2d.enabled = true;
					edgeCollider2D.enabled = true;
				}
				ItemPool.GetInstance ().Recover (gameObject.name, gameObject);
			}
		}
	}

    /// <summary>
    /// True when end.x minus camera.x is below destoryDistance. For example, an end at 3 with the
    /// camera at 10 gives -7.
    /// </summary>
    private bool CheckIsDestroy()
    {
        return end.transform.position.x - Camera.main.transform.position.x < TempValue.GetInstance().destoryDistance;
    }
}
