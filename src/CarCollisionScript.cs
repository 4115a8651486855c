using UnityEngine;
using System.Collections;

/// <summary>
/// Counts the run on the player's car: distance, score, coins and the magnet. The first touch of a
/// traffic car stops the car, saves the run and switches the collision camera on.
/// </summary>
public class CarCollisionScript : MonoBehaviour {
	public static bool MagnetCheck;
	public static float Score;
	public static int coins;
	public static float dist;
	public CollisionCameraScript CollisionCamera;
	public float MagnetTime = 8;
	float StartZ;
	// Use this for initialization
	void Start () {
		// Static fields survive scene reloads, so each run starts them again.
		MagnetCheck = false;
		Score = 0;
		coins = 0;
		dist = 0;
		StartZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		// One point a unit driven, and dist in km. Both stop growing once the car stops.
		Score = transform.position.z - StartZ;
		dist = Score / 1000;
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Coin") {
			coins++;
			// Switched off, so that Cloning reuses it.
			other.gameObject.SetActive (false);
		}
		if (other.gameObject.tag == "Magnet") {
			other.gameObject.SetActive (false);
			StartCoroutine (MagnetFunction ());
		}
		// Move is switched off by the first crash, so later touches are ignored.
		if (other.gameObject.tag == "TrafficCar" && GetComponent<Move> ().enabled) {
			GetComponent<Move> ().enabled = false;
			if (PlayerPrefs.GetInt ("Vibrate") == 1) {
				Handheld.Vibrate ();
			}
			if ((int)Score > PlayerPrefs.GetInt ("HighScores")) {
				PlayerPrefs.SetInt ("HighScores", (int)Score);
			}
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + coins);
			CollisionCamera.enabled = true;
		}
	}
	IEnumerator MagnetFunction () {
		MagnetCheck = true;
		yield return new WaitForSeconds (MagnetTime);
		MagnetCheck = false;
	}
}
