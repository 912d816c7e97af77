/*
 * Each frame, copies a CarControlor's cliff and flying state onto this object's Animator: the
 * Animator is switched off while isCliff holds, and IsFly mirrors isFly. Awake finds the car
 * object, and Start then reads its CarControlor, so Update depends on both having run.
 */
using UnityEngine;

public class DriversAnim : MonoBehaviour {
    Animator animator;
    public GameObject obFly;
    // animator is a reference to the animator component attached to the game object
    Transform myTransform;
    public CarControlor carControlor;

    void Awake() {
        Init();
    }

    void Init() {
        GetCommponent _transform = GetComponent<GetCommponent>();
        obFly = _transform.defaultGameObject[0];
    }

    void Start() {
        animator = gameObject.GetComponent<Animator>();
        // Index picks the driver animation from a value held in TempValue.
        animator.SetInteger("Index", TempValue.GetInstance().driverAnimIndex);
        carControlor = obFly.GetComponent<CarControlor>();
    }

    void Update() {
        if (carControlor.isCliff) {
            if (animator.enabled) {
                animator.enabled = false;
            }
        } else {
            if (!animator.enabled) {
                animator.enabled = true;
            }
        }

        if (carControlor.isFly) {
            animator.SetBool("IsFly", true);
        } else {
            animator.SetBool("IsFly", false);
        }

    }
}
