/*
 * Reads a UI slider to set a speed value and plays a looping engine sound whose pitch follows the
 * Rigidbody speed published by removeTag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSpeedControl : MonoBehaviour {

    public GameObject SpeedSlider;
    Slider SpeedSliderval;

    float sliderValue = 0.0f;

    float speed = 0.0f;
    CarGameplay gamePlay;

    public AudioClip engineSound;
    private AudioSource engineSoundSource;

    // Use this for initialization
    void Start()
    {
        SpeedSliderval = SpeedSlider.GetComponent<Slider>();
        gamePlay = (CarGameplay)FindObjectOfType(typeof(CarGameplay));

        engineSoundSource = gameObject.AddComponent<AudioSource>();
        engineSoundSource.clip = engineSound;
        // Volume comes from the stored "SFXVolumeLevel" setting, full volume if it was never saved.
        engineSoundSource.volume = PlayerPrefs.GetFloat("SFXVolumeLevel", 1.0f);

        engineSoundSource.rolloffMode = AudioRolloffMode.Custom;
        engineSoundSource.Play();
        engineSoundSource.loop = true;
        // Pitch starts at zero; Update sets it from the shared engineSpeed every frame.
        engineSoundSource.pitch = 0;
    }

    // Update is called once per frame
    void Update()
    {
        sliderValue = SpeedSliderval.value;
        sliderValue = sliderValue*5;

        // Example: a velocity magnitude of 21 gives pitch 1, and 10.5 gives pitch 0.5.
        engineSoundSource.pitch = removeTag.engineSpeed/21;
       

        // Slider value 0.5 scales to 2.5 and places this object at x = 5; scaled values under 0.1,
        // that is slider values under 0.02, set speed to zero.
        if (sliderValue >= 0.1)
        {
            speed = sliderValue;

            for (int i = 0; i < gamePlay.Train.Length; i++)
            {
            }
        }
        else
        {
            speed = 0;
            for (int i = 0; i < gamePlay.Train.Length; i++)
            {
            }
        }
        transform.position= new Vector3(speed*2, 0, 0);
    }
}
