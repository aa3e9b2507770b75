// Builds the game's scenes with the stand-in engine, as Unity's scene files would: the objects,
// their components and the fields the editor sets. Blank objects stand in for art.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>What a level scene holds that the start and the tests look at or act on.</summary>
public class Level
{
    public GameObject engine;
    /// <summary>
    /// Five wagons sit 4 units apart behind the engine, at z = -4 down to -20, and the four tyres
    /// are the engine's children; index 0 of each track array is the first junction's branch (z =
    /// 10) and index 1 the second junction's (z = 40).
    /// </summary>
    public GameObject[] wagons, tyres, leftTracks, rightTracks;
    public Slider slider;
    public TrainSpeedControl speed;
    public TrackChanger changer;
    public CarGameplay gameplay;
    public GameObject collisionImage, obstacle;
    public Stoper stoper;
    public RandomAd ad;
    /// <summary>
    /// The mesh handed to the sky dome's MeshFilter, kept here so its normals and triangles can be
    /// read after the scene's scripts have run.
    /// </summary>
    public Mesh insideOut;
}

public static class Scenes
{
    static GameObject Child(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    /// <summary>
    /// A top-level object at (x, 0, z).
    /// </summary>
    static GameObject Piece(string name, float x, float z)
    {
        GameObject piece = new GameObject(name);
        piece.transform.position = new Vector3(x, 0, z);
        return piece;
    }

    public static Splash Splash()
    {
        // Clear empties the scene, the coroutines, the time and the loaded level name, so each
        // builder starts from nothing; PlayerPrefs survive it.
        Engine.Clear();
        return new GameObject("Splash").AddComponent<Splash>();
    }

    public static LevelSelection LevelSelection(int levelCompleted, float volume)
    {
        Engine.Clear();
        // Saved before any frame, so the scripts' Start, run on the first frame, can read them.
        PlayerPrefs.SetInt("LevelCompleted", levelCompleted);
        PlayerPrefs.SetFloat("VolumeLevel", volume);
        LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
        selection.btnContainer = new GameObject("LevelContainer").AddComponent<Image>();
        selection.smooth = 5f;
        selection.buttonSound = new AudioClip();
        // Twenty buttons named Level1 to Level20, each under the container with a Text child;
        // index 3 holds Level4.
        selection.Levels = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            selection.Levels[i] = Child("Level" + (i + 1), selection.btnContainer.transform);
            selection.Levels[i].AddComponent<Button>();
            Child("Text", selection.Levels[i].transform).AddComponent<Text>();
        }
        return selection;
    }

    /// <summary>A level: the train facing +z, a junction whose branches are Stoper's curves, a
    /// second junction further on, the obstacle, the UI and the level's props.</summary>
    public static Level Level(string drive, bool stoper)
    {
        Engine.Clear();
        Level level = new Level();
        TrainControl train = new GameObject("Train").AddComponent<TrainControl>();
        level.engine = Piece("Train_engine", 0, 0);
        level.engine.AddComponent<Rigidbody>();
        level.engine.AddComponent<removeTag>();
        // The prefab is a blank object left live in the scene under its own name; a copy made of
        // it by Instantiate is named explosion_asteroid(Clone).
        TrainCollsion collision = level.engine.AddComponent<TrainCollsion>();
        collision.partical_prefab = new GameObject("explosion_asteroid");
        collision.COM = level.engine.transform;
        level.tyres = new GameObject[4];
        for (int i = 0; i < level.tyres.Length; i++)
        {
            level.tyres[i] = Child("Tyre" + i, level.engine.transform);
        }
        level.engine.AddComponent<WheelRotation>().tyre = level.tyres;
        level.wagons = new GameObject[5];
        for (int i = 0; i < level.wagons.Length; i++)
        {
            level.wagons[i] = Piece("Wagon" + (i + 1), 0, -4 * (i + 1));
        }
        // TrainControl lives on its own object and gets the train as these transforms: the engine,
        // then the wagons from front to back.
        train.TrainEngine = level.engine.transform;
        train.TrainBack = level.wagons[0].transform;
        train.TrainBack1 = level.wagons[1].transform;
        train.TrainBack2 = level.wagons[2].transform;
        train.TrainBack3 = level.wagons[3].transform;
        train.TrainBack4 = level.wagons[4].transform;

        level.gameplay = new GameObject("GamePlay").AddComponent<CarGameplay>();
        level.gameplay.GameScreen_Panel = new GameObject("GameScreen_Panel");
        level.collisionImage = Child("Collision_Image", level.gameplay.GameScreen_Panel.transform);
        level.collisionImage.AddComponent<Image>();
        level.gameplay.LevelFailed_Panel = new GameObject("LevelFailed_Panel");
        // Starts inactive; the start waits, frame by frame, for a script to activate it.
        level.gameplay.LevelFailed_Panel.SetActive(false);
        // The engine first, then the five wagons in order.
        level.gameplay.Train = new GameObject[] { level.engine, level.wagons[0], level.wagons[1], level.wagons[2], level.wagons[3], level.wagons[4] };

        level.slider = new GameObject("SpeedSlider").AddComponent<Slider>();
        train.SpeedSlider = level.slider.gameObject;
        level.speed = new GameObject("SpeedControl").AddComponent<TrainSpeedControl>();
        // TrainControl and TrainSpeedControl get the same slider object.
        level.speed.SpeedSlider = level.slider.gameObject;
        level.speed.engineSound = new AudioClip();

        level.stoper = Stoper(drive, stoper);
        // Left branches sit at x = -2 and right ones at x = 2, tagged Left_track and Right_track.
        level.leftTracks = new GameObject[] { level.stoper.lCurve, Track("LeftTrack", "Left_track", -2, 40) };
        level.rightTracks = new GameObject[] { level.stoper.rCurve, Track("RightTrack", "Right_track", 2, 40) };
        level.changer = new GameObject("TrackChanger").AddComponent<TrackChanger>();
        level.changer.Train_engine = level.engine;

        level.obstacle = Piece("Rock", 0, 60);
        // The rock stands on the train's line at z = 60, ahead of both junctions, and carries the
        // Collision tag.
        level.obstacle.tag = "Collision";

        level.ad = new GameObject("AdBanner").AddComponent<RandomAd>();
        level.ad.gameObject.AddComponent<Image>();
        level.ad.AdList = new Sprite[] { new Sprite { name = "Ad1" }, new Sprite { name = "Ad2" }, new Sprite { name = "Ad3" } };

        level.insideOut = new Mesh();
        level.insideOut.normals = new Vector3[] { new Vector3(0, 0, 1), new Vector3(0, 0, 1), new Vector3(0, 1, 0), new Vector3(1, 0, 0) };
        // The first call creates submesh 0 and this one submesh 1, which holds two triangles, (1,
        // 2, 3) and (0, 2, 3).
        level.insideOut.SetTriangles(new int[] { 0, 1, 2 }, 0);
        level.insideOut.SetTriangles(new int[] { 1, 2, 3, 0, 2, 3 }, 1);
        GameObject dome = new GameObject("SkyDome");
        dome.AddComponent<ReverseNormals>();
        // Nothing here adds a MeshFilter, so it must come from AddComponent's RequireComponent
        // handling for ReverseNormals; without one GetComponent gives null and this line throws.
        // The mesh is set before any frame, so the script's Start already sees it.
        dome.GetComponent<MeshFilter>().mesh = level.insideOut;
        return level;
    }

    /// <summary>The junction's layout under a Stoper of the given DriveType: the branches as its
    /// curves, a stopper each side (a "Stopper" post and the barrier "Stopper 3"), stops and the
    /// sign board.</summary>
    public static Stoper Stoper(string drive, bool stoper)
    {
        Stoper layout = new GameObject("Stoper").AddComponent<Stoper>();
        // trainDrive is private, so it is set by reflection; the drive name must match a member of
        // its enum type exactly, or Enum.Parse throws.
        FieldInfo trainDrive = typeof(Stoper).GetField("trainDrive", BindingFlags.Instance | BindingFlags.NonPublic);
        trainDrive.SetValue(layout, System.Enum.Parse(trainDrive.FieldType, drive));
        layout.stoper = stoper;
        // The first junction's branches, 10 units ahead of the engine.
        layout.lCurve = Track("LeftCurve", "Left_track", -2, 10);
        layout.rCurve = Track("RightCurve", "Right_track", 2, 10);
        // The start reads the left stopper's Barrier_ through GetComponentsInChildren(true), which
        // finds it even when inactive.
        layout.lStoper = Stopper("LeftStopper", layout.transform);
        layout.rStoper = Stopper("RightStopper", layout.transform);
        layout.LStop = Child("LeftStop", layout.transform);
        layout.RStop = Child("RightStop", layout.transform);
        layout.SignBoard = Child("SignBoard", layout.transform);
        // The board's Renderer has no material until a script sets one.
        layout.SignBoard.AddComponent<Renderer>();
        layout.LeftD = new Material { name = "LeftD" };
        layout.RightD = new Material { name = "RightD" };
        return layout;
    }

    static GameObject Stopper(string name, Transform parent)
    {
        GameObject stopper = Child(name, parent);
        Child("Stopper", stopper.transform);
        Child("Stopper 3", stopper.transform).AddComponent<Barrier_>();
        return stopper;
    }

    static GameObject Track(string name, string tag, float x, float z)
    {
        GameObject track = Piece(name, x, z);
        track.tag = tag;
        track.AddComponent<MeshCollider>();
        return track;
    }
}
