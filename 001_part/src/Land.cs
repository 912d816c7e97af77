/*
 * Pooled ground piece that, every 30th frame, compares its end marker's x with the main camera's
 * and returns itself to ItemPool under its name once the gap drops below destoryDistance.
 */
using UnityEngine;

public class Land : MonoBehaviour {
	public Transform end;
	public SpriteRenderer sr;
	private PolygonCollider2D pc2d;

	private void Awake(){
		Init ();
	}
	
	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent>();
		end = gc.defaultGameObject [0].transform;
		sr = gameObject.GetComponent<SpriteRenderer> ();
		pc2d = gameObject.GetComponent<PolygonCollider2D> ();
	}

	void Update () {
		if (Time.frameCount % 30 == 0) {
			if (CheckIsDestroy() == true)
			{
				// Renderer and collider are re-enabled before pooling, so a reused piece comes
				// back visible and solid.
				if(!sr.enabled || !pc2d.enabled){
					sr.enabled = true; 
					pc2d.enabled = true;
				}
				ItemPool.GetInstance().Recover(gameObject.name, gameObject);
			}
		}
	}

	private bool CheckIsDestroy(){
		if(end == null){
			// Falls back to the first child when the slot reference is missing.
			end = transform.GetChild(0).transform;
		}
		return (end.transform.position.x - Camera.main.transform.position.x ) < TempValue.GetInstance().destoryDistance;
	}
}
