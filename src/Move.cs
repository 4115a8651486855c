using UnityEngine;

/// <summary>
/// Drives the player's car forward at Speed and steers it with the arrow keys, within the road
/// bounds that the traffic keeps to. Shows the car body saved as CARNO (1-5).
/// </summary>
public class Move : MonoBehaviour {
	// Faster than the traffic's 25. The collision camera also steps by Speed/50 a frame.
	public static float Speed = 40;
	public float TurnSpeed = 10;
	public GameObject[] Cars = new GameObject[5];
	// Use this for initialization
	void Start () {
		for (int i = 0; i < 5; i++) {
			Cars [i].SetActive (i == PlayerPrefs.GetInt ("CARNO") - 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Holds still during the resume countdown, and in scaled time, so a pause stops it too.
		if (!GameControllerScript.Check_Count_Down) {
			transform.Translate (Vector3.forward * Speed * Time.deltaTime);
			Vector3 pos = transform.position;
			if (Input.GetKey (KeyCode.LeftArrow)) {
				pos.x -= TurnSpeed * Time.deltaTime;
			}
			if (Input.GetKey (KeyCode.RightArrow)) {
				pos.x += TurnSpeed * Time.deltaTime;
			}
			pos.x = Mathf.Clamp (pos.x, -9.8f, 8.53f);
			transform.position = pos;
		}
	}
}
