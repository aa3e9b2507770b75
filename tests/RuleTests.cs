// The rules and branches the jobs rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void Level_strip_stops_at_page_0_and_page_17()
    {
        LevelSelection selection = Scenes.LevelSelection(0, 1f);
        Engine.Frame(0.1f);
        // Paging left from page 0 leaves the width at 0, so the strip never goes below the first
        // page.
        selection.left_bttn();
        Engine.Frame(1f);
        Assert.Equal(0f, selection.btnContainer.rectTransform.sizeDelta.x);
        for (int i = 0; i < 20; i++)
        {
            // Twenty clicks are more than the strip holds; it stops at 8500, which is 17 pages of
            // 500.
            selection.right_bttn();
        }
        Engine.Frame(1f);
        Assert.Equal(8500f, selection.btnContainer.rectTransform.sizeDelta.x);
    }

    [Fact]
    public void Stoper_shows_each_drive_types_pieces_and_the_stopper_only_when_asked()
    {
        // drive type, the pieces it shows, and the stopper that `stoper` adds
        string[][] rows =
        {
            new[] { "FrontLeft", "lCurve rCurve RStop SignBoard", "lStoper" },
            new[] { "FrontRight", "lCurve rCurve LStop SignBoard", "rStoper" },
            new[] { "RearRight", "lCurve", "lStoper" },
            new[] { "RearLeft", "rCurve", "rStoper" },
            new[] { "nonOfThem", "", "" },
        };
        // This order is the one in which active pieces are joined, so every row string must list
        // its pieces in the same order.
        string[] pieces = { "lCurve", "rCurve", "LStop", "RStop", "SignBoard", "lStoper", "rStoper" };
        foreach (string[] row in rows)
        {
            foreach (bool withStopper in new[] { false, true })
            {
                // Each combination starts from an empty scene, so objects from the previous stoper
                // cannot be found.
                Engine.Clear();
                Stoper stoper = Scenes.Stoper(row[0], withStopper);
                Engine.Frame(0.1f);
                // Public Stoper fields are read by name through reflection, and the active ones
                // are joined with spaces.
                string shown = string.Join(" ", pieces.Where(p => ((GameObject)typeof(Stoper).GetField(p).GetValue(stoper)).activeSelf));
                Assert.Equal((row[1] + (withStopper ? " " + row[2] : "")).Trim(), shown);
                if (row[2] != "")
                {
                    GameObject side = (GameObject)typeof(Stoper).GetField(row[2]).GetValue(stoper);
                    // The row's stopper barrier has a positive angle only when a stopper was
                    // requested.
                    Assert.Equal(withStopper, side.GetComponentsInChildren<Barrier_>(true)[0].angle > 0);
                }
                if (row[0].StartsWith("Rear"))
                {
                    // For the rear rows row[1] is a single field name, so the one curve shown must
                    // also be untagged.
                    Assert.Equal("Untagged", ((GameObject)typeof(Stoper).GetField(row[1]).GetValue(stoper)).tag);
                }
                if (row[0] == "FrontRight")
                {
                    Assert.Equal(stoper.RightD, stoper.SignBoard.GetComponent<Renderer>().material);
                }
            }
        }
    }

    [Fact]
    public void Stoper_non_hides_every_Stopper_below_it_and_without_lCurve_touches_nothing_else()
    {
        Stoper stoper = Scenes.Level("FrontLeft", true).stoper;
        // With non set and lCurve null, the only change is hiding objects named Stopper: exactly
        // two exist below the stoper, both end up inactive, every other descendant stays active,
        // the sign gets no material and the barrier angle stays 0.
        stoper.non = true;
        stoper.lCurve = null;
        Engine.Frame(0.1f);
        Transform[] below = stoper.gameObject.GetComponentsInChildren<Transform>(true);
        Assert.Equal(2, below.Count(t => t.gameObject.name == "Stopper"));
        Assert.All(below.Where(t => t.gameObject.name == "Stopper"), t => Assert.False(t.gameObject.activeSelf));
        Assert.All(below.Where(t => t.gameObject.name != "Stopper"), t => Assert.True(t.gameObject.activeSelf));
        Assert.Null(stoper.SignBoard.GetComponent<Renderer>().material);
        Assert.Equal(0f, stoper.lStoper.GetComponentsInChildren<Barrier_>(true)[0].angle);
    }

    [Fact]
    public void Barrier_stops_at_its_closed_angle()
    {
        Barrier_ barrier = Scenes.Level("FrontLeft", true).stoper.lStoper.GetComponentsInChildren<Barrier_>(true)[0];
        // 3.5 s of frames is far more than the 0.2 s that gave 9 degrees, so the angle has to be
        // held at 90.
        JobTests.Play(7, 0.5f);
        Assert.Equal(90f, barrier.angle);
        Assert.Equal(Quaternion.Euler(0, 0, 90).z, barrier.transform.rotation.z, 4);
    }

    [Fact]
    public void Track_switch_with_no_tagged_branch_changes_nothing()
    {
        Level level = Scenes.Level("FrontLeft", false);
        foreach (GameObject track in level.leftTracks.Concat(level.rightTracks))
        {
            track.tag = "Untagged";
        }
        Engine.Frame(0.1f);
        level.changer.left();
        level.changer.right();
        // With every branch untagged, both finders return null, and left() and right() leave the
        // index 1 tracks switched on.
        Assert.Null(level.changer.FindClosestLefttrack());
        Assert.Null(level.changer.FindClosestRighttrack());
        Assert.True(JobTests.On(level.leftTracks[1]) && JobTests.On(level.rightTracks[1]));
    }

    [Fact]
    public void Slider_under_the_cutoff_stops_the_train()
    {
        Level level = Scenes.Level("FrontLeft", false);
        // A slider value of 0.01 lies under the cutoff, so the speed marker stays at x 0.
        level.slider.value = 0.01f;
        Engine.Frame(0.1f);
        Assert.Equal(0f, level.speed.transform.position.x);
    }

    [Fact]
    public void Engine_ignores_collisions_with_other_tags()
    {
        Level level = Scenes.Level("FrontLeft", false);
        Engine.Frame(0.5f);
        // A new object with the default tag is hit; after a further 1.5 s, past the 1 s by which a
        // crash shows the failed panel, none of the crash or junction effects have happened.
        JobTests.Hit(level, new GameObject("Rail"), new Vector3());
        Engine.Frame(1.5f);
        Assert.Equal("Left_track", level.leftTracks[0].tag);
        Assert.Equal("Right_track", level.rightTracks[0].tag);
        Assert.Null(GameObject.Find("explosion_asteroid(Clone)"));
        Assert.Equal(0, Handheld.vibrations);
        Assert.False(level.gameplay.LevelFailed_Panel.activeSelf);
    }
}
