using UnityEngine;

/// <summary>
/// The barrier arm on a stopper's "Stopper 3". Stoper calls _startRotation(); from then on the arm
/// turns about its own z axis by turnSpeed degrees per second of game time until it reaches
/// closedAngle, where it stays.
/// </summary>
public class Barrier_ : MonoBehaviour
{
    public float closedAngle = 90.0f;
    public float turnSpeed = 45.0f;
    public float angle;
    bool rotating;

    public void _startRotation()
    {
        rotating = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (rotating && angle < closedAngle)
        {
            float step = turnSpeed * Time.deltaTime;
            if (angle + step > closedAngle)
            {
                step = closedAngle - angle;
            }
            angle += step;
            transform.Rotate(0, 0, step);
        }
    }
}
