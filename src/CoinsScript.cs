using UnityEngine;

public class CoinsScript :MonoBehaviour {
	Transform Target;
	// Use this for initialization
	void Start () {
		// Needs an object tagged "Player" in the scene when this starts.
		Target = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (transform.position,Target.position);
		if (CarCollisionScript.MagnetCheck && distance < 60) {
			// Moves at most 1 unit per frame and never past the player.
			transform.position =Vector3.MoveTowards (transform.position, Target.position, 1);
		
		}
	}
}
