using UnityEngine;

public class MoverScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		// Moves forward 5 units per second, whatever the frame rate.
		transform.Translate (Vector3.forward * 5*Time.deltaTime);
	}
	
	
}
