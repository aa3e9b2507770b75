/*
 * Publishes its Rigidbody's speed in the static engineSpeed each frame. On hitting a left or right
 * track, it untags the nearest track of each side found through TrackChanger.
 */
using UnityEngine;

public class removeTag : MonoBehaviour
{
    GameObject closestLefttrack;
    GameObject closestRighttrack;
    TrackChanger trackChanger;
    public static float engineSpeed;

    // Use this for initialization
    void Start()
    {
        trackChanger = (TrackChanger)FindObjectOfType(typeof(TrackChanger));
    }

    // Update is called once per frame
    void Update()
    {
        engineSpeed = transform.GetComponent<Rigidbody>().velocity.magnitude;
    }
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.gameObject.tag);
        if (collision.gameObject.tag == "Left_track"|| collision.gameObject.tag == "Right_track")
        {
            Debug.Log("Left_track");
            
            // Untagged tracks drop out of TrackChanger's tag searches, so its next left or right
            // call acts on the following pair.
            if (trackChanger.FindClosestRighttrack())
            {
                
                trackChanger.FindClosestRighttrack().tag = "Untagged";
            }
            if (trackChanger.FindClosestLefttrack())
            {
                trackChanger.FindClosestLefttrack().tag = "Untagged";
            }

        }
    }
}
