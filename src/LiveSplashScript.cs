/*
 * Keeps four platform pieces laid end to end ahead of a moving object, with the same placement and
 * recycling as the gameplay road but no coins, power-ups or traffic.
 */
using UnityEngine;
using System.Collections.Generic;

public class LiveSplashScript : MonoBehaviour {
	public GameObject T1,T2,T3,T4;
	public GameObject MoverRef;
	GameObject temp;
	public List<GameObject> platforms = new List<GameObject>();
	float CarZ;
	public float DistanceToRecycle = 40;

	// Use this for initialization
	void Start () {

		CarZ = MoverRef.transform.position.z;
		
		// Each piece sits 28 times the previous piece's plus its own z scale beyond the previous
		// one; the first stays at the origin.
		for (int i = 0; i <=3; i++) {
			if (i == 0) {
				temp = Instantiate (T1);
				temp.SetActive (true);
			} else if (i == 1) {
				temp = Instantiate (T2);
				temp.SetActive (true);
			} else if (i == 2) {
				temp = Instantiate (T3);
				temp.SetActive (true);
			} else if (i == 3) {
				temp = Instantiate (T4);
				temp.SetActive (true);
			} 
			
			Vector3 newPos = new Vector3 ();
			if (platforms.Count > 0) {	
				newPos = platforms [platforms.Count - 1].transform.position;	
				newPos.z += platforms [platforms.Count - 1].transform.localScale.z * 28;
				newPos.z += temp.transform.localScale.z * 28;	
			} 
			
			temp.transform.position = newPos;
			platforms.Add (temp);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {	
		CarZ = MoverRef.transform.position.z;
		// When the rear piece falls more than DistanceToRecycle behind, it is moved past the front
		// piece, so the list stays ordered from back to front.
		if (platforms [0].transform.position.z + DistanceToRecycle < CarZ) {
			GameObject temp = platforms [0];
			platforms.Remove (temp); 
			
			Vector3 newPos = new Vector3 (); 
			if (platforms.Count > 0) {
				newPos = platforms [platforms.Count - 1].transform.position; 
				
				newPos.z += platforms [platforms.Count - 1].transform.localScale.z * 28;
				newPos.z += temp.transform.localScale.z * 28;
			}
			temp.transform.position = newPos; 
			platforms.Add (temp);

		}
		
	}
}
