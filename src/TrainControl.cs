/*
 * Moves a train engine and five following cars forward along their local Z each frame, keeping the
 * cars coupled at their starting spacing. Start records each neighbour gap. Update measures the
 * gaps again, and any car whose gap to the one ahead has grown moves faster by six times the
 * excess until the gap closes.
 */
using UnityEngine;

public class TrainControl : MonoBehaviour {

    public Transform TrainEngine;

    public Transform TrainBack;

    public Transform TrainBack1;

    public Transform TrainBack2;

    public Transform TrainBack3;

    public Transform TrainBack4;

    /// <summary>
    /// Fields default to zero, so all gaps start at zero before Start measures them.
    /// </summary>
    float distance, distance1, distance2, distance3,distance4 = 0.0f;
    float fixeddistance, fixeddistance1, fixeddistance2, fixeddistance3, fixeddistance4 = 0.0f;
    float trainbackdis, trainbackdis1, trainbackdis2, trainbackdis3, trainbackdis4 = 0.0f;

    float speed = 0.0f;
    public GameObject SpeedSlider;


    // Use this for initialization
    void Start () 
	{
        // These starting gaps are the targets every later frame corrects toward; they are measured
        // once, so the scene layout sets the train's coupling length.
        fixeddistance = Vector3.Distance(TrainEngine.transform.position, TrainBack.transform.position);
        fixeddistance1 = Vector3.Distance(TrainBack.transform.position, TrainBack1.transform.position);
        fixeddistance2 = Vector3.Distance(TrainBack1.transform.position, TrainBack2.transform.position);
        fixeddistance3 = Vector3.Distance(TrainBack2.transform.position, TrainBack3.transform.position);
        fixeddistance4 = Vector3.Distance(TrainBack3.transform.position, TrainBack4.transform.position);
        Debug.Log(distance);
        speed = 1.0f;
    }
	
	// Update is called once per frame
	void Update ()
	{
        distance = Vector3.Distance(TrainEngine.transform.position, TrainBack.transform.position);
        distance1 = Vector3.Distance(TrainBack.transform.position, TrainBack1.transform.position);
        distance2 = Vector3.Distance(TrainBack1.transform.position, TrainBack2.transform.position);
        distance3 = Vector3.Distance(TrainBack2.transform.position, TrainBack3.transform.position);
        distance4 = Vector3.Distance(TrainBack3.transform.position, TrainBack4.transform.position);


        // A catch-up term is written only while its gap is over target, and is zero otherwise.
        trainbackdis = trainbackdis1 = trainbackdis2 = trainbackdis3 = trainbackdis4 = 0.0f;
        // A gap shorter than its target gets no correction, so a car that is too close is not
        // slowed below speed.
        if (fixeddistance < distance)
        {
            trainbackdis = distance - fixeddistance;
        }
        if (fixeddistance1 < distance1)
        {
            trainbackdis1 = distance1 - fixeddistance1;
        }
        if (fixeddistance2 < distance2)
        {
            trainbackdis2 = distance2 - fixeddistance2;
        }
        if (fixeddistance3 < distance3)
        {
            trainbackdis3 = distance3 - fixeddistance3;
        }
        if (fixeddistance4 < distance4)
        {
            trainbackdis4 = distance4 - fixeddistance4;
        }

        TrainEngine.Translate(Vector3.forward * speed *Time.deltaTime);
        // Example: target gap 2, measured gap 2.5, excess 0.5, so this car moves at 1 + 0.5 × 6 =
        // 4 units per second while the engine moves 1.
        TrainBack.Translate(Vector3.forward * (speed + trainbackdis * 6) * Time.deltaTime);
        TrainBack1.Translate(Vector3.forward * (speed + trainbackdis1 * 6) * Time.deltaTime);
        TrainBack2.Translate(Vector3.forward * (speed + trainbackdis2  * 6) * Time.deltaTime);
        TrainBack3.Translate(Vector3.forward * (speed + trainbackdis3  * 6) * Time.deltaTime);
        TrainBack4.Translate(Vector3.forward * (speed + trainbackdis4 * 6) * Time.deltaTime);

    }
}
