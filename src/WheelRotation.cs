using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    public GameObject[] tyre;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Copies this object's world rotation onto every tyre each frame, overwriting any rotation
        // set elsewhere.
        for (int i = 0; i < tyre.Length; i++)
        {
            tyre[i].transform.rotation = transform.rotation;
        }
    }


}
