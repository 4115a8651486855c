/*
 * Runs the car selection screen, where the player steps through five cars with the arrow buttons,
 * buys locked ones with saved coins, and picks one to drive. ArrCount, the 1-based index of the
 * shown car, is the shared state. The button handlers change only it or the saved PlayerPrefs
 * keys. Update re-reads those keys every frame to set the price label, lock image, Buy/Next
 * buttons, camera position and arrow states. NextFnc saves the choice and loads the next scene
 * asynchronously while LevelLoading fills the loading bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds.Api;



public class ShopCameraScript : MonoBehaviour 
{

    /// <summary>
    /// Index of the shown car, 1 to 5. Start resets it to 1 and the arrow handlers keep it in
    /// range, which Update relies on when it indexes BuyText with ArrCount-1.
    /// </summary>
    public int ArrCount;

    public GameObject[] CarPadsArray = new GameObject[5];

    public GameObject BuyBtn;

    public GameObject NextBtn;

    public GameObject Info_Panel;

    public GameObject Music;

    public GameObject Loading;

	/// <summary>
	/// Price label per car, indexed by ArrCount-1. Update rewrites entries 1 to 4 from the CarN
	/// flags each frame, with a single space meaning owned; car 1 has no price.
	/// </summary>
	private string[] BuyText = new string[]{" ","500","1000","1500","2000"};

    public Button LeftBtn;

    public Button RightBtn;

    private AsyncOperation async;

    public Image LoadingTransform;

    public Text Cur_Total;

    public Text LockText;

    public Text Coins_Text;

    public GameObject LockedImage;

    /// <summary>
    /// Balance read once in Start. BuyFnc deducts from this copy and writes it back to the Coins
    /// key, and Update displays it.
    /// </summary>
    private int Coins;

    /// <summary>
    /// Lets BuyFnc open the info panel when the shown car is unaffordable. A purchase clears it and
    /// each arrow press sets it again.
    /// </summary>
    private bool BuyCheck;



    private TestAdsScripting _ads;

    void Awake() 
    {
        // Runs in Awake, so _ads is set before any button can reach CrossBtnFnc. If no object
        // carries the AdsGameObject tag, the GetComponent call throws.
        _ads = GameObject.FindGameObjectWithTag("AdsGameObject").GetComponent<TestAdsScripting>();

    }

	// Use this for initialization
	void Start () 
    {

		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        if (GoogleAnalytics.instance) 
        {
			GoogleAnalytics.instance.LogScreen("CarSelection");
		}

        BuyCheck = true;
        ArrCount = 1;

        // GetInt returns 0 for a key never saved, so a new player starts with 0 coins.
        Coins = PlayerPrefs.GetInt("Coins");

        Coins_Text.text = "Coins : " + Coins;

        // Only a stored 1 plays the music; 0, the unset default, and any other value stop it.
        if(PlayerPrefs.GetInt("Sound") == 1)
        {
            Music.GetComponent<AudioSource>().Play();
        }
        else
        {
            Music.GetComponent<AudioSource>().Stop();
        }
	}
	

	// Update is called once per frame
	void Update ()
    {
        Cur_Total.text = ArrCount + "/5";

        // A flag other than 0 or 1 matches neither branch and leaves the previous label.
        if(PlayerPrefs.GetInt("Car2") == 0)
        {
            BuyText[1] = "500";
        }
        else if(PlayerPrefs.GetInt("Car2") == 1)
        {
            BuyText[1] = " ";
        }


        if (PlayerPrefs.GetInt("Car3") == 0)
        {
            BuyText[2] = "1000";
        }
        else if (PlayerPrefs.GetInt("Car3") == 1)
        {
            BuyText[2] = " ";
        }

        if (PlayerPrefs.GetInt("Car4") == 0)
        {
            BuyText[3] = "1500";
        }
        else if (PlayerPrefs.GetInt("Car4") == 1)
        {
            BuyText[3] = " ";
        }

        if (PlayerPrefs.GetInt("Car5") == 0)
        {
            BuyText[4] = "2000";
        }
        else if (PlayerPrefs.GetInt("Car5") == 1)
        {
            BuyText[4] = " ";
        }

        // For example, ArrCount 3 with Car3 still 0 shows 1000.
        LockText.text = BuyText[ArrCount-1];

        Coins_Text.text = "Coins : " + Coins;

        if (ArrCount == 1 && PlayerPrefs.GetInt("Car1") == 1)
        {
            LockedImage.SetActive(false);

            BuyBtn.SetActive(false);

            NextBtn.SetActive(true);
        }

        // Each car's owned flag sets the controls: unowned shows the lock and Buy, owned hides
        // them and shows Next.
        if (ArrCount == 2 && PlayerPrefs.GetInt("Car2") == 0)
        {
            LockedImage.SetActive(true);

            BuyBtn.SetActive(true);

            NextBtn.SetActive(false);
        }
        else if (ArrCount == 2 && PlayerPrefs.GetInt("Car2") == 1)
        {
            LockedImage.SetActive(false);

            BuyBtn.SetActive(false);

            NextBtn.SetActive(true);
        }

        if (ArrCount == 3 && PlayerPrefs.GetInt("Car3") == 0)
        {
            LockedImage.SetActive(true);

            BuyBtn.SetActive(true);

            NextBtn.SetActive(false);
        }
        else if (ArrCount == 3 && PlayerPrefs.GetInt("Car3") == 1)
        {
            LockedImage.SetActive(false);

            BuyBtn.SetActive(false);

            NextBtn.SetActive(true);
        }

        if (ArrCount == 4 && PlayerPrefs.GetInt("Car4") == 0)
        {
            LockedImage.SetActive(true);

            BuyBtn.SetActive(true);

            NextBtn.SetActive(false);
        }
        else if (ArrCount == 4 && PlayerPrefs.GetInt("Car4") == 1)
        {
            LockedImage.SetActive(false);

            BuyBtn.SetActive(false);

            NextBtn.SetActive(true);
        }

        if (ArrCount == 5 && PlayerPrefs.GetInt("Car5") == 0)
        {
            LockedImage.SetActive(true);

            BuyBtn.SetActive(true);

            NextBtn.SetActive(false);
        }
        else if (ArrCount == 5 && PlayerPrefs.GetInt("Car5") == 1)
        {
            LockedImage.SetActive(false);

            BuyBtn.SetActive(false);

            NextBtn.SetActive(true);
        }

        // The camera moves 30 units along x per car, x = 30 × (ArrCount − 1), so ArrCount 4 puts
        // it at x 90. The left arrow is disabled on the first car and the right arrow on the last.
        switch (ArrCount)
        {
            case 1:

                   this.transform.position = new Vector3(0, 0.21f, -10.48f);

                   LeftBtn.interactable = false;

                   RightBtn.interactable = true;

                break;

            case 2:

                   this.transform.position = new Vector3(30, 0.21f, -10.48f);

                   LeftBtn.interactable = true;

                   RightBtn.interactable = true;

                break;

            case 3:

                   this.transform.position = new Vector3(60, 0.21f, -10.48f);

                   LeftBtn.interactable = true;

                   RightBtn.interactable = true;



                break;

            case 4:

                   this.transform.position = new Vector3(90, 0.21f, -10.48f);

                   LeftBtn.interactable = true;

                   RightBtn.interactable = true;

                break;

            case 5:

                   this.transform.position = new Vector3(120, 0.21f, -10.48f);

                   LeftBtn.interactable = true;

                   RightBtn.interactable = false;

                break;
        }
	}

    /// <summary>
    /// The bound check keeps ArrCount at least 1. The info panel closes on every press, even on the
    /// first car.
    /// </summary>
    public void LeftBtnFnc()
    {
        if (ArrCount > 1)
        {
            ArrCount--;

            BuyCheck = true;
        }
        Info_Panel.SetActive(false);
    }

    public void RightBtnFnc()
    {
        if (ArrCount < 5)
        {
            ArrCount++;

            BuyCheck = true;
        }
        Info_Panel.SetActive(false);
    }

    public void BuyFnc()
    {
        // BuyFnc does not check ownership; it depends on Update hiding BuyBtn for owned cars. With
        // 700 coins on car 2, Coins drops to 200, both keys are saved, and next frame Update swaps
        // Buy for Next. With 700 coins on car 3, the 1000 check fails and the info panel opens.
        if (ArrCount == 2 && Coins>= 500)
        {
            Coins = Coins - 500;

            PlayerPrefs.SetInt("Coins", Coins);

            PlayerPrefs.SetInt("Car2",1);

            BuyText[ArrCount - 1] = " ";

            // Keeps the info panel shut on further presses for this car until an arrow press sets
            // BuyCheck again.
            BuyCheck = false;
        }
        else if (ArrCount == 2 && BuyCheck)
        {
            Info_Panel.SetActive(true);
        }
        if (ArrCount == 3 && Coins >= 1000)
        {
            Coins = Coins - 1000;

            PlayerPrefs.SetInt("Coins", Coins);

            PlayerPrefs.SetInt("Car3",1);

            BuyText[ArrCount - 1] = " ";

            BuyCheck = false;
        }
        else if (ArrCount == 3 && BuyCheck)
        {
            Info_Panel.SetActive(true);
        }
        if (ArrCount == 4 && Coins >= 1500)
        {
            Coins = Coins - 1500;

            PlayerPrefs.SetInt("Coins", Coins);

            PlayerPrefs.SetInt("Car4",1);

            BuyText[ArrCount - 1] = " ";

            BuyCheck = false;
        }
        else if (ArrCount == 4 && BuyCheck)
        {
            Info_Panel.SetActive(true);
        }
        if (ArrCount == 5 && Coins >= 2000)
        {
            Coins = Coins - 2000;

            PlayerPrefs.SetInt("Coins", Coins);

            PlayerPrefs.SetInt("Car5",1);

            BuyText[ArrCount - 1] = " ";

            BuyCheck = false;
        }
        else if (ArrCount == 5 && BuyCheck)
        {
            Info_Panel.SetActive(true);
        }
    }

    public void NextFnc()

    {
        Loading.SetActive(true);

        // Stores ArrCount under CARNO as the chosen car.
        if (ArrCount == 1)
        {
            PlayerPrefs.SetInt("CARNO", 1);
        }
        if (ArrCount == 2)
        {
            PlayerPrefs.SetInt("CARNO", 2);
        }
        if (ArrCount == 3)
        {
            PlayerPrefs.SetInt("CARNO", 3);
        }
        if (ArrCount == 4)
        {
            PlayerPrefs.SetInt("CARNO", 4);
        }
        if (ArrCount == 5)
        {
            PlayerPrefs.SetInt("CARNO", 5);
        }

        HZInterstitialAd.show("default");

        StartCoroutine(LevelLoading("EnvironmentCreation"));
    }
    public void CrossBtnFnc()
    {
        // Closing the panel also shows the banner and, when one has loaded, an interstitial.
        _ads.Play();

        Info_Panel.SetActive(false);
    }

    public void BackBtnFnc()
    {
        Application.LoadLevel("MainMenu");
    }

    public IEnumerator LevelLoading(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);

        // Copies the load progress, 0 to 1, into the bar's fill each frame until the operation
        // reports done.
        while (!async.isDone)
        {
            LoadingTransform.fillAmount = async.progress;

            yield return null;
        }
    }

}
