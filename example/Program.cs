// The start: plays the Unity engine's part with the stand-in engine. It builds the game's scenes
// as the scene files would (Scenes.cs), plays frames, delivers clicks, keys and collisions, and
// prints what a player would see. The game's logic stays in src/.
using System;
using UnityEngine;
using UnityEngine.UI;

// Advances game time in 0.1 s frames until the running total reaches seconds: about ten frames per
// second, give or take one from float rounding in the total.
static void Play(float seconds)
{
    for (float played = 0f; played < seconds; played += 0.1f)
    {
        Engine.Frame(0.1f);
    }
}

static void Show(string what)
{
    Console.WriteLine("  >> " + what);
}

Console.WriteLine("== Splash");
Scenes.Splash();
// This first frame runs Splash's Start; waited counts only the frames after it, so the printed
// time leaves out this first half second.
Engine.Frame(0.5f);
float waited = 0f;
// The loop has no limit: it ends only once a script calls Application.LoadLevel("MainMenu").
while (Application.loadedLevelName != "MainMenu")
{
    Engine.Frame(0.5f);
    waited += 0.5f;
}
Show("after " + waited + " s the level loaded is " + Application.loadedLevelName);

Console.WriteLine("== Level selection (LevelCompleted 3)");
LevelSelection selection = Scenes.LevelSelection(3, 0.8f);
Engine.Frame(0.1f);
string open = "";
foreach (GameObject level in selection.Levels)
{
    open += level.GetComponent<Button>().interactable ? level.name + " " : "";
}
Show("open levels: " + open);
// The button handlers are called directly, as a click would call them; the frames after it let
// per-frame Update work run before the width is read.
selection.right_bttn();
Play(2f);
Show("level strip width after paging right: " + selection.btnContainer.rectTransform.sizeDelta.x);
selection.Level4();
Show("the level loaded is " + Application.loadedLevelName);

Console.WriteLine("== Level (drive FrontLeft, with stopper)");
Level scene = Scenes.Level("FrontLeft", true);
Play(1f);
Show("sign board shows " + scene.stoper.SignBoard.GetComponent<Renderer>().material.name
    + "; barrier angle " + scene.stoper.lStoper.GetComponentsInChildren<Barrier_>(true)[0].angle);
scene.slider.value = 0.5f;
Engine.Frame(0.1f);
Show("slider 0.5: speed stored as x = " + scene.speed.transform.position.x);
scene.changer.left();
Show("left branch collider on: " + scene.leftTracks[0].GetComponent<Collider>().enabled
    + ", right branch collider on: " + scene.rightTracks[0].GetComponent<Collider>().enabled);
Play(1f);
Show("train engine at z = " + scene.engine.transform.position.z + ", last wagon at z = " + scene.wagons[4].transform.position.z);
// SendMessage calls OnCollisionEnter on every MonoBehaviour of the engine; this junction hit
// carries no contact points, while the obstacle hit below carries one at the rock's position (0,
// 0, 60).
scene.engine.SendMessage("OnCollisionEnter", new Collision { gameObject = scene.leftTracks[0], contacts = new ContactPoint[0] });
Show("junction passed: its branches are tagged " + scene.leftTracks[0].tag + " / " + scene.rightTracks[0].tag);
ContactPoint hit = new ContactPoint { point = scene.obstacle.transform.position };
scene.engine.SendMessage("OnCollisionEnter", new Collision { gameObject = scene.obstacle, contacts = new[] { hit } });
Show("crash: collision image shown " + scene.collisionImage.GetComponent<Image>().enabled
    + ", explosion " + (GameObject.Find("explosion_asteroid(Clone)") ? "shown" : "gone"));
while (!scene.gameplay.LevelFailed_Panel.activeSelf)
{
    Engine.Frame(0.1f);
}
Show("level-failed popup shown");
Play(1f);
Show("a second later: collision image shown " + scene.collisionImage.GetComponent<Image>().enabled
    + ", explosion " + (GameObject.Find("explosion_asteroid(Clone)") ? "shown" : "gone"));
