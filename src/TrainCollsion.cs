/*
 * On hitting an object tagged "Collision", this spawns one particle object at the first contact
 * point and removes it after two seconds. It also vibrates the device, shows the gameplay panel's
 * first child image for 1.5 seconds and calls levelFailed after one second. Start must run first
 * to find CarGameplay and hide that image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TrainCollsion : MonoBehaviour {

	private GameObject collisionsprite;
	public GameObject partical_prefab;
	public Transform COM;
	GameObject particalobject;
	bool ispartical;
	CarGameplay gamePlay;

	void Start () {
		ispartical = false;
		gamePlay = (CarGameplay)FindObjectOfType (typeof(CarGameplay));
		collisionsprite = gamePlay.GameScreen_Panel.transform.GetChild (0).gameObject;
		collisionsprite.GetComponent<Image> ().enabled = false;

		// Centre of mass in the rigidbody's local space, 0.4 units up from its origin.
		transform.GetComponent<Rigidbody> ().centerOfMass = new Vector3(0f, 0.4f , 0f);
	}
	
	void Update () {

	}

	void OnCollisionEnter(Collision collision)
	{
		Debug.Log ("Hello in hitting with some thing can you fix this");
		if (collision.gameObject.tag == "Collision") {
			foreach (ContactPoint contact in collision.contacts) 
			{
				// Only the first contact spawns; the flag is reset after the loop.
				if(!ispartical)
				{
					particalobject = Instantiate (partical_prefab, contact.point, Quaternion.identity) as GameObject;
					killSelf (2.0f);
					ispartical=true;
				}

			}

			Handheld.Vibrate ();
			StartCoroutine (collisioneffect ());
			StartCoroutine (Levelfailedpopup ());
			ispartical = false;
		}

	}

	IEnumerator collisioneffect()
	{
		collisionsprite.GetComponent<Image> ().enabled = true;
		yield return new WaitForSeconds (1.5f);
		collisionsprite.GetComponent<Image> ().enabled = false;
	}

	IEnumerator Levelfailedpopup()
	{
		yield return new WaitForSeconds (1.0f);
		gamePlay.levelFailed ();
	}

	public void killSelf(float timeKill)
	{
		StartCoroutine(killNow(timeKill));
	}

	public IEnumerator killNow(float timeKill)
	{
		// Held locally so a later collision replacing particalobject does not change which object
		// is destroyed.
		GameObject explosion = particalobject;
		yield return new WaitForSeconds(timeKill);
		Destroy(explosion);
	}
}
