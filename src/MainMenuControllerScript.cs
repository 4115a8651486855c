using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;


#if UNITY_ANDROID
using GooglePlayGames;
#endif


public class MainMenuControllerScript : MonoBehaviour {
	public GameObject MainPanel;
	public GameObject QuitPanel;
	public GameObject Music;
	public GameObject Vibrate_On,Vibrate_Off;
	public Text HS_Text;
	public Image ON_OFF_Btn;
	bool SoundCheck,VibrateCheck;
	int HS;
	TestAdsScripting _ads;
	void Awake() {
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("Sound",PlayerPrefs.GetInt ("Sound",1));
		PlayerPrefs.SetInt ("Vibrate",PlayerPrefs.GetInt ("Vibrate",1));
		_ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<TestAdsScripting> ();

	}


	// Use this for initialization
	void Start () {
		SoundCheck = true;
		VibrateCheck = true;
		if (PlayerPrefs.GetInt ("Sound") == 0) SoundBtn_Fnc ();
		if (PlayerPrefs.GetInt ("Vibrate") == 0) VibrateBtn_Fnc ();

	HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen ("MainMenu");
		}
		if (PlayerPrefs.GetInt ("PlayCount") == 0) {
			PlayerPrefs.SetInt ("Car1",1);
			PlayerPrefs.SetInt ("Car2",0);
			PlayerPrefs.SetInt ("Car3",0);
			PlayerPrefs.SetInt ("Car4",0);
			PlayerPrefs.SetInt ("Car5",0);
			PlayerPrefs.SetInt ("CARNO",1);
			PlayerPrefs.SetInt ("Coins",0);
			PlayerPrefs.SetInt ("HighScores",0);
			PlayerPrefs.SetInt ("PlayCount",1);
			
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Music.GetComponent<AudioSource>().Play();
		} else {
			Music.GetComponent<AudioSource>().Stop();
		}
		HS = PlayerPrefs.GetInt ("HighScores");
		HS_Text.text = "HS : " + HS;
		
	}
	
	// Update is called once per frame
	void Update () {
	
			if(Input.GetKey(KeyCode.Escape)){
			MainPanel.SetActive(false);
			QuitPanel.SetActive(true);
		}

	}
	
	public void PlayBtn_Fnc(){	
		Application.LoadLevel ("Shop");
	}
	
	public void ScoreBtn_Fnc(){
		Social.ShowLeaderboardUI ();
	}
	public void AchBtn_Fnc(){
		Social.ShowAchievementsUI ();
	}
	public void SoundBtn_Fnc(){
		Vector3 pos = new Vector3 (80, 0, 0);
		if (SoundCheck) {
			ON_OFF_Btn.rectTransform.localPosition = ON_OFF_Btn.rectTransform.localPosition + pos;
			PlayerPrefs.SetInt("Sound",0);
			Music.GetComponent<AudioSource>().Stop();
		}
		else
		{
			ON_OFF_Btn.rectTransform.localPosition = ON_OFF_Btn.rectTransform.localPosition - pos;
			PlayerPrefs.SetInt("Sound",1);
			Music.GetComponent<AudioSource>().Play();
		}
		SoundCheck = !SoundCheck;
	}
	public void VibrateBtn_Fnc(){
		
		if (VibrateCheck) {
			PlayerPrefs.SetInt("Vibrate",0);
			Vibrate_On.SetActive(false);
			Vibrate_Off.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("Vibrate",1);
			Vibrate_On.SetActive(true);
			Vibrate_Off.SetActive(false);
		}
		VibrateCheck = !VibrateCheck;
	}
	public void MoreBtn_Fnc(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio&hl=en");		
	}
	public void YesBtn_Fnc(){
	Application.Quit();
	}
	public void NoBtn_Fnc(){
		_ads.Play ();
		QuitPanel.SetActive(false);
		MainPanel.SetActive(true);
	}
	public void RateBtn_Fnc(){
	Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appone&hl=en");
	}
	public void ConvoyBtn_Fnc(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.apptwo&hl=en");
	}
	public void WingsBtn_Fnc(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appthree&hl=en");
	}
	public void DriveBtn_Fnc(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.appfour&hl=en");
	}
	

}
