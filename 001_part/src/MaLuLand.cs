/*
 * Ground piece that returns itself to ItemPool once its end marker falls behind the camera by
 * destoryDistance. The check runs every 30 frames, and the renderer and collider are turned back
 * on before recovery.
 */
using UnityEngine;


public class MaLuLand : MonoBehaviour
{
	public Transform end;
	public SpriteRenderer sr;
	private BoxCollider2D box2D;

	void Awake(){
		Init ();
	}
	private void Init(){
		GetCommponent gc = GetComponent<GetCommponent> ();
		// end comes from GetCommponent's first default object.
		end = gc.defaultGameObject [0].transform;
		sr = (SpriteRenderer)gameObject.GetComponent<SpriteRenderer> ();
		box2D = (BoxCollider2D)gameObject.GetComponent<BoxCollider2D> ();
	}

	void Update(){
		// For example, at 60 frames per second this checks about twice a second.
		if (Time.frameCount % 30 == 0) {
			if (CheckIsDestroy ()) {
				// Disabled parts are turned back on before recovery so a reused piece is visible
				// and solid again.
				if (!sr.enabled || !box2D.enabled) {
					sr.enabled = true;
					box2D.enabled = true;
				}
				ItemPool.GetInstance ().Recover (gameObject.name, gameObject);
			}
		}
	}

	private bool CheckIsDestroy(){		
		if (end == null) {
			// Falls back to the first child when no end marker was set.
			end = transform.GetChild (0).transform;
		}
		if (end.transform.position.x - Camera.main.transform.position.x < TempValue.GetInstance ().destoryDistance) {
			return true;
		} else {
			return false;
		}
	}
}
