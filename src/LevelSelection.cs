/*
 * Runs a level-select screen. On start it labels each level button "LEVEL n", locks every button
 * except the first, and then unlocks buttons from the saved LevelCompleted preference. The left
 * and right buttons move a page index, LevelNumber, between 0 and 17. Each frame the container's
 * sizeDelta eases toward that index times 500. Each LevelN method plays a click and loads the
 * scene of the same name, and Escape or the back button returns to MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

    public GameObject[] Levels;
    public Image btnContainer;
    /// <summary>
    /// Rate factor for the per-frame Lerp; it is multiplied by Time.deltaTime so the easing does
    /// not depend on frame rate.
    /// </summary>
    public float smooth;
    /// <summary>
    /// Current page index, kept between 0 and 17 by the arrow handlers.
    /// </summary>
    int LevelNumber;
   
    public AudioClip buttonSound;
    private AudioSource buttonSource;
    [SerializeField]
    public static int LevelCompleted;

	// Use this for initialization
	void Start () {
        
        // Adds a separate AudioSource at runtime for click sounds, with playOnAwake off so it
        // plays only when Play() is called.
        buttonSource = gameObject.AddComponent<AudioSource>();
        buttonSource.clip = buttonSound;
        buttonSource.playOnAwake = false;
        

        for (int i = 0; i < Levels.Length; i++)
        {
            
            // Child 0 of each level object must hold a Text label; for example, index 2 shows
            // "LEVEL" with 3 on the next line.
            Levels[i].transform.GetChild(0).GetComponent<Text>().text = "LEVEL \n" + (i+1);
            Levels[i].transform.GetChild(0).GetComponent<Text>().resizeTextMaxSize = 80;
        }
        // Starts at 1, so the first level is playable even with no saved progress.
        for (int i = 1; i < Levels.Length; ++i)
        {
            Levels[i].GetComponent<Button>().interactable = false;
        }

        Debug.Log(PlayerPrefs.GetInt("LevelCompleted"));
        // The bound is inclusive: an unset key reads as 0 and opens only button 0, and a saved 2
        // opens buttons 0, 1 and 2.
        for (int i = 0; i <= PlayerPrefs.GetInt("LevelCompleted"); ++i)
        { 
            Levels[i].GetComponent<Button>().interactable = true;
            
        }

        // Volume comes from the saved VolumeLevel preference and falls back to full volume 1.0
        // when unset.
        gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel", 1.0f);
       

    }
	
	// Update is called once per frame
	void Update () {

        changeStat();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
            buttonSource.Play();
        }
	
	}
    void changeStat()
    {
        // The target moves 500 units per page, so LevelNumber 3 gives (1500, 0); each frame closes
        // smooth × deltaTime of the remaining gap, e.g. 10% when smooth is 5 at 0.02 s.
        float newX = LevelNumber * 500;
        Vector2 target = new Vector2(newX, 0);

        btnContainer.rectTransform.sizeDelta = Vector2.Lerp(btnContainer.rectTransform.sizeDelta, target, smooth * Time.deltaTime);
    }
    public void left_bttn()
    {
        buttonSource.Play();
        // Stops at 0, so the page index never goes negative.
        if (LevelNumber > 0)
        {
            LevelNumber-=1;
            Debug.Log("left_bttn");
        }
    }
    public void right_bttn()
    {
        buttonSource.Play();
        // The cap of 17 allows 18 positions, 0 through 17.
        if (LevelNumber < 17)
        {
            LevelNumber+=1;
            Debug.Log("right_bttn");
        }
    }
    /// <summary>
    /// Level1 through Level20 all follow this pattern: play the click, log, then load the scene
    /// named after the method.
    /// </summary>
    public void Level1()
    {
        buttonSource.Play();
        Debug.Log("Load Level 1");
        Application.LoadLevel("Level1");
       
    }

    public void Level2()
    {
        buttonSource.Play();
        Debug.Log("Load Level 2");
        Application.LoadLevel("Level2");
    }

    public void Level3()
    {
        buttonSource.Play();
        Debug.Log("Load Level 3");
        Application.LoadLevel("Level3");
    }

    public void Level4()
    {
        buttonSource.Play();
        Debug.Log("Load Level 4");
        Application.LoadLevel("Level4");
    }

    public void Level5()
    {
        buttonSource.Play();
        Debug.Log("Load Level 5");
        Application.LoadLevel("Level5");
    }

    public void Level6()
    {
        buttonSource.Play();
        Debug.Log("Load Level 6");
        Application.LoadLevel("Level6");
    }

    public void Level7()
    {
        buttonSource.Play();
        Debug.Log("Load Level 7");
        Application.LoadLevel("Level7");
    }

    public void Level8()
    {
        buttonSource.Play();
        Debug.Log("Load Level 8");
        Application.LoadLevel("Level8");
    }

    public void Level9()
    {
        buttonSource.Play();
        Debug.Log("Load Level 9");
        Application.LoadLevel("Level9");
    }

    public void Level10()
    {
        buttonSource.Play();
        Debug.Log("Load Level 10");
        Application.LoadLevel("Level10");
    }

    public void Level11()
    {
        buttonSource.Play();
        Debug.Log("Load Level 11");
        Application.LoadLevel("Level11");
    }

    public void Level12()
    {
        buttonSource.Play();
        Debug.Log("Load Level 12");
        Application.LoadLevel("Level12");
    }

    public void Level13()
    {
        buttonSource.Play();
        Debug.Log("Load Level 13");
        Application.LoadLevel("Level13");
    }

    public void Level14()
    {
        buttonSource.Play();
        Debug.Log("Load Level 14");
        Application.LoadLevel("Level14");
    }

    public void Level15()
    {
        buttonSource.Play();
        Debug.Log("Load Level 15");
        Application.LoadLevel("Level15");
    }

    public void Level16()
    {
        buttonSource.Play();
        Debug.Log("Load Level 16");
        Application.LoadLevel("Level16");
    }

    public void Level17()
    {
        buttonSource.Play();
        Debug.Log("Load Level 17");
        Application.LoadLevel("Level17");
    }

    public void Level18()
    {
        buttonSource.Play();
        Debug.Log("Load Level 18");
        Application.LoadLevel("Level18");
    }

    public void Level19()
    {
        buttonSource.Play();
        Debug.Log("Load Level 19");
        Application.LoadLevel("Level19");
    }
	
	public void Level20()
    {
        buttonSource.Play();
        Debug.Log("Load Level 20");
        Application.LoadLevel("Level20");
    }
		
	/// <summary>
	/// Goes to the same MainMenu scene as the Escape key.
	/// </summary>
	public void LevelSelection_Back()
	{
        buttonSource.Play();
		Debug.Log("Load Main Menu Screen");
		Application.LoadLevel("MainMenu");
	}
}
