/*
 * Puts one random AdList sprite on this object's Image: Start clears the shared AdLoaded flag, and
 * the next Update picks a sprite.
 */
using UnityEngine;

public class RandomAd : MonoBehaviour 
{

    [SerializeField]
    public Sprite[] AdList;
    public static int AdNumber;
    public static bool AdLoaded;
	void Start ()
    {
        AdLoaded = false;

        
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (AdLoaded == false)
        {
            loadAd();
        }
	}

    void loadAd()
    {
        // The integer Range excludes its max, so the index always fits AdList.
        AdNumber =  Random.Range(0, AdList.Length);
        gameObject.GetComponent<UnityEngine.UI.Image>().overrideSprite = AdList[AdNumber];
        AdLoaded = true;
        
    }
}
