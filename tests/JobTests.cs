// One test per job the game does, through the game's scripts in scenes built as the start builds them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests in both files read and reset static state (Application.loadedLevelName, RandomAd.AdLoaded,
/// removeTag.engineSpeed, Handheld.vibrations), which is why the assembly attribute above turns off
/// parallel test runs.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Advances time by calling Engine.Frame once per frame, with the same step each time, so total
    /// time is frames times deltaTime.
    /// </summary>
    internal static void Play(int frames, float deltaTime)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(deltaTime);
        }
    }

    /// <summary>
    /// Stands in for a physics hit on the engine: it sends OnCollisionEnter with a Collision whose
    /// only contact is at point, so scripts reading the first contact get that position.
    /// </summary>
    internal static void Hit(Level level, GameObject other, Vector3 point)
    {
        level.engine.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = point } } });
    }

    /// <summary>
    /// A track counts as switched on when its Collider is enabled, which is what the track changer
    /// toggles.
    /// </summary>
    internal static bool On(GameObject track)
    {
        return track.GetComponent<Collider>().enabled;
    }

    [Fact]
    public void Splash_loads_the_main_menu_after_3_5_seconds()
    {
        Scenes.Splash();
        // Seven half-second frames reach 3.5 s with nothing loaded yet; the eighth frame, at 4 s,
        // is the one expected to load the menu.
        Play(7, 0.5f);
        Assert.Null(Application.loadedLevelName);
        Engine.Frame(0.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Level_selection_labels_buttons_opens_completed_levels_and_sets_volume()
    {
        // The loop runs with 0 and then 7 completed levels, so the open-button cut-off is checked
        // at both ends.
        foreach (int completed in new[] { 0, 7 })
        {
            LevelSelection selection = Scenes.LevelSelection(completed, 0.6f);
            Engine.Frame(0.1f);
            for (int i = 0; i < 20; i++)
            {
                Text label = selection.Levels[i].transform.GetChild(0).GetComponent<Text>();
                Assert.Equal("LEVEL \n" + (i + 1), label.text);
                Assert.Equal(80, label.resizeTextMaxSize);
                // Button i is 0-based, so with 7 completed levels buttons 0 to 7 (levels 1 to 8)
                // are interactable and the rest are not.
                Assert.Equal(i <= completed, selection.Levels[i].GetComponent<Button>().interactable);
            }
            Assert.Equal(0.6f, selection.GetComponent<AudioSource>().volume);
        }
    }

    [Fact]
    public void Paging_right_clicks_and_eases_the_strip_toward_500()
    {
        LevelSelection selection = Scenes.LevelSelection(0, 1f);
        Engine.Frame(0.1f);
        selection.right_bttn();
        Assert.True(selection.GetComponent<AudioSource>().isPlaying);
        Engine.Frame(0.1f);
        // One 0.1 s frame after the click the width is 250, halfway to 500, which shows easing
        // rather than a jump; thirty more frames bring it to 500 within whole-number rounding.
        Assert.Equal(250f, selection.btnContainer.rectTransform.sizeDelta.x, 2);
        Play(30, 0.1f);
        Assert.Equal(500f, selection.btnContainer.rectTransform.sizeDelta.x, 0);
    }

    [Fact]
    public void Each_level_button_loads_its_level_with_a_click()
    {
        // With 19 completed levels every button is open, so all twenty handlers can load.
        LevelSelection selection = Scenes.LevelSelection(19, 1f);
        Engine.Frame(0.1f);
        for (int n = 1; n <= 20; n++)
        {
            // The handlers are looked up by name with reflection, so each public method Level1 to
            // Level20 must exist.
            typeof(LevelSelection).GetMethod("Level" + n).Invoke(selection, null);
            Assert.Equal("Level" + n, Application.loadedLevelName);
        }
        Assert.True(selection.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Back_button_and_escape_return_to_the_main_menu()
    {
        LevelSelection selection = Scenes.LevelSelection(0, 1f);
        Engine.Frame(0.1f);
        selection.LevelSelection_Back();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Clearing the loaded name shows that the next frame, with no key pressed, loads nothing;
        // only the Escape press afterwards does.
        Application.loadedLevelName = null;
        Engine.Frame(0.1f);
        Assert.Null(Application.loadedLevelName);
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Ad_banner_shows_one_random_sprite_until_reset()
    {
        Level level = Scenes.Level("FrontLeft", false);
        Image banner = level.ad.GetComponent<Image>();
        Engine.Frame(0.1f);
        Assert.Contains(banner.overrideSprite, level.ad.AdList);
        // Once the sprite is cleared, a frame does not refill it while the static
        // RandomAd.AdLoaded flag stays set; resetting the flag lets the next frame pick a sprite
        // again.
        banner.overrideSprite = null;
        Engine.Frame(0.1f);
        Assert.Null(banner.overrideSprite);
        RandomAd.AdLoaded = false;
        Engine.Frame(0.1f);
        Assert.Contains(banner.overrideSprite, level.ad.AdList);
    }

    [Fact]
    public void Reverse_normals_turns_the_mesh_inside_out_in_every_submesh()
    {
        Level level = Scenes.Level("FrontLeft", false);
        Vector3[] before = level.insideOut.normals;
        Engine.Frame(0.1f);
        // After one frame every normal is negated, and the expected index lists below are each
        // submesh's triangles with their order reversed.
        Assert.Equal(before.Select(n => -n), level.insideOut.normals);
        Assert.Equal(new[] { 1, 0, 2 }, level.insideOut.GetTriangles(0));
        Assert.Equal(new[] { 2, 1, 3, 2, 0, 3 }, level.insideOut.GetTriangles(1));
    }

    [Fact]
    public void Front_left_layout_shows_both_curves_the_left_sign_and_turns_the_barrier()
    {
        Level level = Scenes.Level("FrontLeft", true);
        Stoper stoper = level.stoper;
        // Two 0.1 s frames are the time in which the left barrier reaches 9 degrees.
        Play(2, 0.1f);
        Assert.True(stoper.lCurve.activeSelf && stoper.rCurve.activeSelf);
        Assert.False(stoper.lCurve.GetComponent<MeshCollider>().enabled || stoper.rCurve.GetComponent<MeshCollider>().enabled);
        Assert.Equal(stoper.LeftD, stoper.SignBoard.GetComponent<Renderer>().material);
        Assert.True(stoper.SignBoard.activeSelf && stoper.RStop.activeSelf && stoper.lStoper.activeSelf);
        Assert.False(stoper.LStop.activeSelf || stoper.rStoper.activeSelf);
        Barrier_ barrier = stoper.lStoper.GetComponentsInChildren<Barrier_>(true)[0];
        Assert.Equal(9f, barrier.angle, 3);
        // The comparison uses only the z component of the quaternion, because the barrier turns
        // about z.
        Assert.Equal(Quaternion.Euler(0, 0, 9f).z, barrier.transform.rotation.z, 3);
    }

    [Fact]
    public void Track_switch_turns_on_the_nearest_chosen_branch_and_off_the_other()
    {
        Level level = Scenes.Level("FrontLeft", false);
        Engine.Frame(0.1f);
        level.changer.right();
        // After right(), the nearest right branch's collider is on and the nearest left one is
        // off; left() then does the reverse, and the farther pair (index 1) stays on throughout.
        Assert.True(On(level.rightTracks[0]) && !On(level.leftTracks[0]));
        level.changer.left();
        Assert.True(On(level.leftTracks[0]) && !On(level.rightTracks[0]));
        Assert.True(On(level.leftTracks[1]) && On(level.rightTracks[1]));
    }

    [Fact]
    public void Passing_a_junction_untags_its_branches_and_engine_speed_is_published()
    {
        Level level = Scenes.Level("FrontLeft", false);
        level.engine.GetComponent<Rigidbody>().velocity = new Vector3(3, 0, 4);
        Engine.Frame(0.1f);
        // A velocity of (3, 0, 4) has magnitude 5, which is published in the static
        // removeTag.engineSpeed.
        Assert.Equal(5f, removeTag.engineSpeed, 4);
        Hit(level, level.leftTracks[0], new Vector3());
        // Hitting the first left track untags both branches of that junction, left and right index
        // 0, while the second pair keeps its tags until it is hit too.
        Assert.Equal("Untagged Left_track Untagged Right_track", string.Join(" ", level.leftTracks.Concat(level.rightTracks).Select(t => t.tag)));
        Hit(level, level.rightTracks[1], new Vector3());
        Assert.All(level.leftTracks.Concat(level.rightTracks), t => Assert.Equal("Untagged", t.tag));
    }

    [Fact]
    public void Train_moves_forward_along_its_own_axes_and_a_wagon_catches_up_only_while_behind()
    {
        Level level = Scenes.Level("FrontLeft", false);
        GameObject[] cars = level.gameplay.Train;
        for (int i = 0; i < cars.Length; i++)
        {
            // The cars start 4 units apart on x, and the 90-degree yaw turns their local forward
            // to world +x, so 1 s of frames moves each car from -4i to 1-4i.
            cars[i].transform.position = new Vector3(-4 * i, 0, 0);
            cars[i].transform.rotation = Quaternion.Euler(0, 90, 0);
        }
        Play(10, 0.1f);
        for (int i = 0; i < cars.Length; i++)
        {
            Assert.Equal(1f - 4 * i, cars[i].transform.position.x, 3);
            Assert.Equal(0f, cars[i].transform.position.z, 3);
        }
        // With the lead car pushed one unit ahead, the second car's x is checked after each
        // half-second frame: 0.5, then 1.
        cars[0].transform.position = cars[0].transform.position + new Vector3(1, 0, 0);
        Engine.Frame(0.5f);
        Assert.Equal(0.5f, cars[1].transform.position.x, 3);
        Engine.Frame(0.5f);
        Assert.Equal(1f, cars[1].transform.position.x, 3);
    }

    [Fact]
    public void Speed_follows_the_slider_and_the_engine_sound_loops_at_the_engines_pitch()
    {
        // The volume preference is set before the scene is built, so the engine sound picks up
        // 0.7.
        PlayerPrefs.SetFloat("SFXVolumeLevel", 0.7f);
        Level level = Scenes.Level("FrontLeft", false);
        // A slider value of 0.5 and a forward speed of 10.5 are expected to put the speed marker
        // at x 5 and the sound's pitch at 0.5.
        level.slider.value = 0.5f;
        level.engine.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 10.5f);
        Engine.Frame(0.1f);
        Assert.Equal(5f, level.speed.transform.position.x, 4);
        AudioSource sound = level.speed.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying && sound.loop);
        Assert.Equal(0.7f, sound.volume);
        Assert.Equal(0.5f, sound.pitch, 4);
    }

    [Fact]
    public void Crash_explodes_vibrates_flashes_the_image_and_fails_the_level()
    {
        Level level = Scenes.Level("FrontLeft", false);
        Image flash = level.collisionImage.GetComponent<Image>();
        Engine.Frame(0.5f);
        Assert.False(flash.enabled);
        // The contact point (1, 2, 3) places the explosion clone, checked here through its z of 3.
        Hit(level, level.obstacle, new Vector3(1, 2, 3));
        Assert.Equal(3f, GameObject.Find("explosion_asteroid(Clone)").transform.position.z);
        Assert.Equal(1, Handheld.vibrations);
        Assert.True(flash.enabled);
        // The failed panel is still hidden 0.5 s after the crash and is shown by 1 s; the flash is
        // off by 1.5 s; the explosion still exists at 1.5 s and is gone by 2 s.
        Engine.Frame(0.5f);
        Assert.False(level.gameplay.LevelFailed_Panel.activeSelf);
        Engine.Frame(0.5f);
        Assert.True(level.gameplay.LevelFailed_Panel.activeSelf && flash.enabled);
        Engine.Frame(0.5f);
        Assert.False(flash.enabled);
        Assert.NotNull(GameObject.Find("explosion_asteroid(Clone)"));
        Engine.Frame(0.5f);
        Assert.Null(GameObject.Find("explosion_asteroid(Clone)"));
    }

    [Fact]
    public void Every_tyre_takes_the_engines_rotation()
    {
        Level level = Scenes.Level("FrontLeft", false);
        level.engine.transform.rotation = Quaternion.Euler(10, 20, 30);
        Engine.Frame(0.1f);
        // Every tyre's rotation must equal the engine's rotation exactly after one frame.
        Assert.All(level.tyres, tyre => Assert.Equal(level.engine.transform.rotation, tyre.transform.rotation));
    }
}
