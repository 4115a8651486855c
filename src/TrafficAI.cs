using UnityEngine;

/// <summary>
/// Sits on a trigger child of a traffic car. It reports its own object name to the parent's
/// TrafficControlScript.
/// </summary>
public class TrafficAI : MonoBehaviour 
{
    private TrafficControlScript TCS;

	// Use this for initialization
	void Start () 
    {
        TCS = this.gameObject.transform.parent.GetComponent<TrafficControlScript>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "TrafficCar")
        {
            // The trigger object must be named FrontTrigger, LeftTrigger or RightTrigger, or
            // TrafficAheadFnc ignores it.
            TCS.TrafficAheadFnc(gameObject.name);
        }
    }
}
