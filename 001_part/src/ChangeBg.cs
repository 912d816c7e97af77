/*
 * When this object's trigger meets an object tagged MidChangeBg, it sets six background-change
 * flags on the TempValue singleton to true and then disables the marker's EdgeCollider2D.
 */
using UnityEngine;

//换背景(使滚动的背景加速)
public class ChangeBg : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D coll) 
    {
		GameObject tempGameObject=coll.gameObject;
		
		if(tempGameObject.CompareTag("MidChangeBg"))
		{
			ScrollBackgroundStatus();
			
			BgController bgController=GameObject.FindGameObjectWithTag("BackgroundCamera").transform.GetComponent<BgController>();
			
			// Switching off the marker's edge collider stops it from raising this trigger again,
			// so each marker fires the background change only once.
			tempGameObject.GetComponent<EdgeCollider2D>().enabled=false;
		}
    }
	
    private void ScrollBackgroundStatus()
    {
        TempValue.GetInstance().isChangeBg=true;
		TempValue.GetInstance().isChangeBg2=true;
        TempValue.GetInstance().isChangeBg3 = true;
        TempValue.GetInstance().isChangeBg01 = true;
        TempValue.GetInstance().isChangeBg02 = true;
        TempValue.GetInstance().isChangeBg03 = true;
    }

}
