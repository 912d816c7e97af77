/*
 * Moves a flying follower around the player car in a three-state loop kept in foeState. State 0
 * places it at one of two offsets and flies it toward the car at twice the car's x speed; within 3
 * units it records starTime and enters state 1. State 1 follows at 1.1 times the car's speed and
 * nudges itself toward a band of 1.5 to 3.1 units for 6 seconds. State 2 flies it up and right for
 * 2 seconds and then returns to state 0, the same reset ResetState performs.
 */
using UnityEngine;

public class wizardFly : MonoBehaviour {

    private GameObject car;
    private float trackStep;
    private int foeState; // 0 - 靠近汽车前   1  - 汽车附近   2 - 飞走
    private float starTime;
    private float ResetTime;
    private bool IsResetPosition;
    void Start()
    {
        foeState = 0;
        starTime = -1;
        car = GameObject.FindGameObjectWithTag("Player");
        // Start needs a Player-tagged car with a Rigidbody2D. The later states look it up again if
        // it goes missing.
        trackStep = car.rigidbody2D.velocity.x * 2;
        IsResetPosition = true;
    }

	// Update is called once per frame
	void Update () {
        switch (foeState)
        {
            case 0:
                AddActionMoveToCar();
                break;
            case 1:
                AddActionWithCar();
                break;
            case 2:
                AddActionFlyOut();
                break;
            default:
                break;
        }
	}

    private void AddActionMoveToCar()
    {
        if (car == null)
        {
            car = GameObject.FindGameObjectWithTag("Player");
        }
        if (car == null)
            return;
        if (IsResetPosition)
        {
            // With int bounds the maximum is excluded, so random is 0 or 1, and each value picks
            // one offset.
            int random = Random.Range(0, 2);
            Vector3 ranOffset = new Vector3(-40, -80, 1);
            if (random == 0)
            {
                ranOffset = new Vector3(-40, -80, 1);
            }
            else
            {
                ranOffset = new Vector3(50, 1, 1);
            }
            // The offset is subtracted: (-40,-80,1) puts it 40 right of and 80 above the car, and
            // (50,1,1) puts it 50 left and 1 below; either way z ends one less than the car's.
            transform.position = car.transform.position - ranOffset;
            IsResetPosition = false;
        }
            
    
        Vector3 subVec = car.transform.position - transform.position;
        subVec = subVec.normalized;
        // Moves trackStep units per second toward the car; at car speed 5 the step is 10, so a
        // 0.02 s frame moves it 0.2 units.
        subVec = subVec * trackStep * Time.deltaTime;
        Vector3 transVec = transform.position;
        transVec += subVec;
        transform.position = transVec;

        if (Vector3.Distance(car.transform.position, transform.position) < 3f)
        {
            // starTime stays -1 until the first arrival, so the 6-second timer starts once per
            // cycle.
            if (starTime == -1)
            {
                starTime = Time.time;
                foeState = 1;
            }   
        }
        else
        {
            // The step is refreshed only while farther than 3 units; a stopped or reversing car
            // sets it to 0 and the follower holds still.
            if (car.rigidbody2D.velocity.x <= 0)
            {
                trackStep = 0;
            }
            else
            {
                trackStep = car.rigidbody2D.velocity.x * 2;
            }      
        }
    }

    private void AddActionWithCar()
    {
        if (car == null)
        {
            car = GameObject.FindGameObjectWithTag("Player");
        }
        if (car == null)
            return;
      
        if (car.rigidbody2D.velocity.x <= 0)
        {
            trackStep = 0;
        }
        else
        {
            trackStep = car.rigidbody2D.velocity.x * 1.1f;
        }      
   
        Vector3 subVec = car.transform.position - transform.position;

        subVec = subVec.normalized;
        subVec = subVec * trackStep * Time.deltaTime;
        Vector3 transVec = transform.position;
        transVec += subVec;
        transform.position = transVec;


        //超过缓冲范围靠近飞车
        if (Vector3.Distance(car.transform.position, transform.position) < 1.5f)
        {
            Vector3 pos = transform.position;

            pos.x -= 0.05f;
            pos.y += 0.05f;
            transform.position = pos; 

        }
        //缓冲范围后面
        if (Vector3.Distance(car.transform.position, transform.position) > 3.1f)
        {

            Vector3 pos = transform.position;
            pos.y += 0.05f;
            pos.x += 0.05f;
            transform.position = pos; 
        
        }
        // After 6 seconds near the car it switches to flying off and stamps ResetTime for the
        // 2-second exit.
        if (starTime != -1 && Time.time - starTime >= 6f)
        {
            foeState = 2;
            ResetTime = Time.time;
        }
    }

    private void AddActionFlyOut()
    {
        Vector3 pos = transform.position;
        // Moves a fixed amount per frame, not scaled by deltaTime: 1 unit right while the car
        // flies, otherwise 0.4, plus 0.1 up.
        if (car != null && car.GetComponent<CarControlor>().isFly)
        {
            pos.x += 1f;
        }
        else
        {
            pos.x += 0.4f;
        }
        
        pos.y += 0.1f;
        transform.position = pos;
        // After 2 seconds it clears starTime and asks for a new start position, so the next
        // approach begins fresh.
        if (foeState == 2 && Time.time - ResetTime >= 2f)
        {
            foeState = 0;
            starTime = -1;
            IsResetPosition = true;
        }
    }

    public void ResetState()
    {
        foeState = 0;
        starTime = -1;
        IsResetPosition = true;
    }

    private void DestroySelf()
    {

        if (transform.position.y - camera.transform.position.y > 2f)
        {
            Destroy(gameObject);
        }
    }
}
