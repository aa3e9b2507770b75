/*
 * Sets up a track section at scene start by choosing which curve pieces, stop markers, stopper
 * barriers and signboard texture are visible for the configured drive type. Start first optionally
 * hides every descendant named "Stopper". Then, if curves are assigned, it hides all managed
 * pieces and re-enables a subset in the switch. Front drive types show both curves with their mesh
 * colliders off, while rear types show one curve and clear its tag. When stoper is set, the
 * matching stopper group is activated and its "Stopper 3" child's Barrier_ has _startRotation
 * called.
 */
using UnityEngine;

public class Stoper : MonoBehaviour
{
    public GameObject lCurve;
    public GameObject rCurve;
    public GameObject lStoper;
    public GameObject rStoper;

    public GameObject LStop;
    public GameObject RStop;

    public GameObject SignBoard;
    public Material LeftD;
    public Material RightD;

    /// <summary>
    /// Chosen in the Inspector; it decides which of the four layouts Start builds.
    /// </summary>
    [SerializeField]
    private DriveType trainDrive;
    public bool stoper;
    public bool non;
    Transform stp;
    Barrier_ Barrier;

    // Use this for initialization
    void Start()
    {
        if (non)
        {
            // Passing true includes inactive children, so already hidden "Stopper" objects are
            // found too; the search also covers this object itself.
            Transform[] trans = transform.gameObject.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in trans)
            {
                if (t.gameObject.name == "Stopper")
                {
                    t.gameObject.SetActive(false);
                }
            }
            
        }
        // With no left curve assigned, Start stops here, after the optional stopper hiding, and
        // touches none of the other pieces.
        if (lCurve == null)
        {
            return;
        }
        // Everything is hidden first so each case only switches on the pieces it uses; a drive
        // type with no case leaves them all hidden.
        lCurve.SetActive(false);
        rCurve.SetActive(false);

        lStoper.SetActive(false);
        rStoper.SetActive(false);
        LStop.SetActive(false);
        RStop.SetActive(false);

        SignBoard.SetActive(false);
       

        switch (trainDrive)
        {
            case DriveType.FrontLeft:
                
                lCurve.SetActive(true);
                rCurve.SetActive(true);
                // The curves stay visible but their mesh colliders take no collisions.
                lCurve.transform.GetComponent<MeshCollider>().enabled = false;
                rCurve.transform.GetComponent<MeshCollider>().enabled = false;
                SignBoard.transform.GetComponent<Renderer>().material = LeftD;
                SignBoard.SetActive(true);
                LStop.SetActive(false);
                // FrontLeft shows RStop and hides LStop; FrontRight does the reverse.
                RStop.SetActive(true);

                if (stoper)
                {
                    lStoper.SetActive(true);

                    // If several children are named "Stopper 3", the last one in hierarchy order
                    // wins, because the loop keeps overwriting Barrier.
                    Transform[] trans = lStoper.gameObject.GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in trans)
                    {
                        if (t.gameObject.name == "Stopper 3")
                        {
                            Barrier = t.GetComponent<Barrier_>();
                        }
                    }
                    Barrier._startRotation();
                }
                Debug.Log("case_1");
               

                break;
            case DriveType.FrontRight:
                
                lCurve.SetActive(true);
                rCurve.SetActive(true);
                lCurve.transform.GetComponent<MeshCollider>().enabled = false;
                rCurve.transform.GetComponent<MeshCollider>().enabled = false;
                SignBoard.SetActive(true);
                SignBoard.transform.GetComponent<Renderer>().material = RightD;
                LStop.SetActive(true);
                RStop.SetActive(false);

                Debug.Log("case_2");

                if (stoper)
                {
                    rStoper.SetActive(true);

                    Transform[] trans = rStoper.gameObject.GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in trans)
                    {
                        if (t.gameObject.name == "Stopper 3")
                        {
                            Barrier = t.GetComponent<Barrier_>();
                        }
                    }
                    Barrier._startRotation();
                }
                break;
            // Rear cases pair with the opposite stopper group: RearRight uses lStoper like
            // FrontLeft, and RearLeft uses rStoper like FrontRight.
            case DriveType.RearRight:
               
                if (stoper)
                {
                    lStoper.SetActive(true);

                    Transform[] trans = lStoper.gameObject.GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in trans)
                    {
                        if (t.gameObject.name == "Stopper 3")
                        {
                            Barrier = t.GetComponent<Barrier_>();
                        }
                    }
                    Barrier._startRotation();
                }
                
                lCurve.SetActive(true);
                // Clearing the tag keeps this curve out of tag-based searches such as
                // FindGameObjectsWithTag.
                lCurve.tag = "Untagged";
                Debug.Log("case_3");


                break;
            case DriveType.RearLeft:
                Debug.Log("case_4");
                if (stoper)
                {
                    rStoper.SetActive(true);

                    Transform[] trans = rStoper.gameObject.GetComponentsInChildren<Transform>(true);
                    foreach (Transform t in trans)
                    {
                        if (t.gameObject.name == "Stopper 3")
                        {
                            Barrier = t.GetComponent<Barrier_>();
                        }
                    }
                    Barrier._startRotation();
                }
                rCurve.SetActive(true);
                rCurve.tag = "Untagged";
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
