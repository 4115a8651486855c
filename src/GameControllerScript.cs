/*
 * Handles pausing and scene changes in the game scene: pausing stops audio and time, resuming runs
 * a countdown coroutine that restarts time and then audio, and the menu and restart buttons play
 * an ad before loading a scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it; set true while the resume countdown runs and cleared
	/// when it ends.
	/// </summary>
	public static bool Check_Count_Down =false;
	public GameObject InGamePanel;
	public GameObject PausePanel;
	public GameObject PlayerSound;
	public GameObject Music;
	TestAdsScripting _ads;
	public int countMax;
	int countDown;
	public Text guiTextCountdown;
	void Awake() {
		// timeScale is global and survives a scene load, so a reload from the paused state would
		// otherwise stay frozen.
		Time.timeScale = 1;
		_ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<TestAdsScripting> ();
	}
	// Use this for initialization
	void Start () {
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("GamePlay");
		}
		Check_Count_Down = false;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void PauseBtnFnc(){
		HZInterstitialAd.show ("default");
		PlayerSound.GetComponent<AudioSource>().Stop();
		Music.GetComponent<AudioSource>().Stop();
		Time.timeScale=0;
		InGamePanel.SetActive(false);
		PausePanel.SetActive(true);
	}
	public void ResumeBtnFnc(){
		PausePanel.SetActive(false);
		guiTextCountdown.enabled=true;
		Check_Count_Down=true;
		StartCoroutine(CountdownFunction());
	}
	public void MainMenuBtnFnc(){
		_ads.Play ();
		Application.LoadLevel ("MainMenu");
	}
	public void RestartBtnFnc(){
		_ads.Play ();
		PlayerSound.GetComponent<AudioSource>().Play();
		Music.GetComponent<AudioSource>().Play();
		Application.LoadLevel (Application.loadedLevel);
	}
	IEnumerator CountdownFunction()
	{
		// WaitForSeconds counts scaled time, so time must run before the waits can finish; with
		// countMax 3 the text shows 3, 2, 1 for 0.5 s each, then the panel returns at 0 and the
		// loop ends after 2 s.
		Time.timeScale=1;
		int countDown = countMax;
		
		while(countDown > -1)
		{	
			if(countDown != 0)
			{
				guiTextCountdown.text = countDown+"";
				yield return new WaitForSeconds(0.5f);	
			}
			else
			{
				InGamePanel.SetActive(true);
				yield return new WaitForSeconds(0.5f);
			}
			
			countDown--;
		}
		
		guiTextCountdown.enabled = false;	
		Check_Count_Down=false;
		PlayerSound.GetComponent<AudioSource>().Play();
		Music.GetComponent<AudioSource>().Play();
	}
}
