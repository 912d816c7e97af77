/*
 * Pooled floating score label. SetLabel writes "+ n" (50 gives "+ 50") and places the label in UI
 * camera space. Update then lifts it 60 units per second, and after 0.8 seconds it sends itself
 * back to ItemPool.
 */
using UnityEngine;

public class HeadScore : MonoBehaviour
{
    UILabel label;

    float destroyTime = 0.8f;
    int moveUpSpeedX = 2;
    float moveUpSpeedY = 60;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        GetCommponent getComponent = GetComponent<GetCommponent>();
        label = getComponent.GetDefaultGB<UILabel>(0);
    }
   
    public void SetLabel(int content)
    {
        label.text = string.Format("{0}{1}{2}", "+", " ", content);
        // Converts world to screen through the main camera, then screen back to world through the
        // UI camera, so the label appears over the scored object in the UI layer.
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        pos = UICamera.mainCamera.ScreenToWorldPoint(pos);
        transform.position = new Vector3(pos.x, pos.y, pos.z);
    }

    // Update is called once per frame
    void Update()
    {
        destroyTime -= Time.deltaTime;
        if (destroyTime <= 0)
        {
            DestroySelf();
        }
        else {
            Vector3 pos = transform.localPosition;
            pos.y += moveUpSpeedY * Time.deltaTime;
            transform.localPosition = pos;
        }
    }

    void DestroySelf()
    {
        // The timer and speeds are reset before Recover so a reused label starts with the full 0.8
        // seconds.
        transform.position = Vector3.zero;
        destroyTime = 0.8f;
        moveUpSpeedX = 2;
        moveUpSpeedY = 60;
        ItemPool.GetInstance().Recover(gameObject.name, gameObject);
    }
}
