/*
 * Rotates the object around its z axis each frame. With willFilp set it swings between 0 and
 * targetRotation degrees; without it, the angle jumps back to 0 at the target and climbs again.
 */
using UnityEngine;

public class Circulate : MonoBehaviour
{
    public float speed;
    public float targetRotation; //FULL ROTATION IS 360
    public bool willFilp;

    Vector3 euler;

    bool goUp; // if direction is up or down  

    void Start()
    {
        euler = transform.eulerAngles;
    }
    // Update is called once per frame
    void Update()
    {
        if (goUp)
        {
            // The increment below still runs on the frame the target is reached, so the angle
            // overshoots by one step before it turns back or resets.
            if (euler.z >= targetRotation)
            {
                if (willFilp)
                {
                    goUp = false;
                }
                else
                {
                    euler.z = 0;
                }
            }
            euler.z += speed * Time.deltaTime;

        }
        else
        {
            // goUp starts false, so the angle first counts down from its starting value to 0
            // before climbing.
            if (euler.z <= 0)
            {
                goUp = true;
            }
            euler.z -= speed * Time.deltaTime;
        }

        transform.eulerAngles = euler;
    }
}
