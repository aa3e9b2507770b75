using UnityEngine;

/// <summary>
/// The level's gameplay controller. TrainCollsion and TrainSpeedControl find it with
/// FindObjectOfType: GameScreen_Panel's first child carries the collision image, Train holds the
/// train's cars, and levelFailed() shows the level-failed popup.
/// </summary>
public class CarGameplay : MonoBehaviour
{
    public GameObject GameScreen_Panel;
    public GameObject[] Train;
    public GameObject LevelFailed_Panel;

    public void levelFailed()
    {
        Debug.Log("Level Failed");
        LevelFailed_Panel.SetActive(true);
    }
}
