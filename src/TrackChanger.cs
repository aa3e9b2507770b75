/*
 * Finds the nearest "Left_track" and "Right_track" tagged objects to the train engine and switches
 * their colliders so only one side is solid. left() and right() each re-run the searches, enabling
 * the chosen side's nearest collider and disabling the other's.
 */
using UnityEngine;

public class TrackChanger : MonoBehaviour
{
    public GameObject Train_engine;
    GameObject closestLefttrack;
    GameObject closestRighttrack;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public GameObject FindClosestLefttrack()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Left_track");
        float distance = Mathf.Infinity;
        Vector3 position = Train_engine.transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            // Squared distances order the same as real distances, so the square root is skipped.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                // The result is kept in a field, so when no object carries the tag the last found
                // object, or null before any find, is returned.
                closestLefttrack = go;
                distance = curDistance;
            }
        }
        return closestLefttrack;
    }
    public GameObject FindClosestRighttrack()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Right_track");
        float distance = Mathf.Infinity;
        Vector3 position = Train_engine.transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closestRighttrack = go;
                distance = curDistance;
            }
        }
        return closestRighttrack;
    }

    public void left()
    {

        // Unity objects convert to false when null or destroyed, so a missing track is skipped;
        // each check and each use repeats the full search.
        if (FindClosestRighttrack())
        {
            FindClosestRighttrack().GetComponent<Collider>().enabled = false;
        }
        if (FindClosestLefttrack())
        {
            FindClosestLefttrack().GetComponent<Collider>().enabled = true;
        }

    }
    public void right()
    {
        if (FindClosestRighttrack())
        {
            FindClosestRighttrack().GetComponent<Collider>().enabled = true;
        }
        if (FindClosestLefttrack()) {
            FindClosestLefttrack().GetComponent<Collider>().enabled = false;
        }
    }
}
