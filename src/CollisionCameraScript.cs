using UnityEngine;
using UnityEngine.UI;

public class CollisionCameraScript : MonoBehaviour {

	public GameObject InGamePanel;
	public GameObject GameOverPanel;
	public Transform Target;
	public Text GOSText;
	public Text GOCText;
	public Text GODText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, Target.position, Move.Speed/50);
		// Once the remaining gap is within one step, MoveTowards lands exactly on the target. That
		// makes this exact equality reachable.
		if (transform.position.z == Target.transform.position.z) {
			// Freezes play. Update would still run at timeScale 0, so the script stops below.
			Time.timeScale=0;
			GOSText.text=((int)CarCollisionScript.Score).ToString();
			GOCText.text=CarCollisionScript.coins.ToString();
			GODText.text=CarCollisionScript.dist.ToString("F2")+"Km";
			InGamePanel.SetActive(false);
			GameOverPanel.SetActive(true);
			HZInterstitialAd.show ("default");
			enabled = false;
		}
	}
}
