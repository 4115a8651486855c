using UnityEngine;

/// <summary>
/// Moves straight along local forward at speed units per second, for example 10 per second, with no
/// lane logic.
/// </summary>
public class TrafficMovementScript : MonoBehaviour 
{
    public float speed = 10f;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!GameControllerScript.Check_Count_Down)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
	}
}
