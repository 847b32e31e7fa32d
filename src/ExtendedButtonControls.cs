using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using StartApp;

public class ExtendedButtonControls : MonoBehaviour {

	bool AdcolonyReady = false;

	public const float NcUpdateTime = 40.0f;
	public const float PeriodTime = 65.0f;
	public const float PeriodLifeTime = 15.0f;

	[Header ("Extended Buttons Options")]
	public ExtendedButtonType ButtonsType;
	public enum ExtendedButtonType{
		Show,
		PeriodicShow,
		DontShow
	}
	public ExtendedButtonsMode  ButtonsMode;
	public enum ExtendedButtonsMode{
		OnlyMoreButton,
		OnlyVoteButton,
		AllButtons
	}


	[Header ("Extended Buttons Values")]
	public GameObject PnlLoading;
	public GameObject PnlSplash;

	public GameObject BtnMoreGames;
	public GameObject BtnVoteGame;
	public GameObject BtnNotificationCount;

	public AudioClip NotificationSound;
	public AudioClip NotificationSound_2;

	string PublisherName = "soltenor";
	string BundleId = "com.vellaro.kurt1";

	string appVersion = "1.0";
	string appId = "YOUR_ADCOLONY_APP_ID";
	string zoneString = "YOUR_ADCOLONY_ZONE_ID";

	bool periodStatus = false;

	float updateNCTime = NcUpdateTime;
	float periodTime = PeriodTime;
	float periodLifeTime = PeriodLifeTime;

	void OnLevelWasLoaded(int level){
		if (level == 0){
			PnlSplash.SetActive (false);
		}
	}

	bool timeScaleFlag;
	public void Awake()
    {


        BundleId = InitGame.nameSpca[InitGame.CAR - 1];
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// if this is scene index 0, show the splash and hide the loading panel
		if (Application.loadedLevel == 0) {
			PnlSplash.SetActive (true);
			PnlLoading.SetActive(false);
		}

		// enable the button as desired, based on what the user selected in the editor
		switch (ButtonsType) {
		case ExtendedButtonType.Show:

			StartAppWrapper.init();
			StartAppWrapper.loadAd();

			SetButtons(true);
			break;
		case ExtendedButtonType.PeriodicShow:

			StartAppWrapper.init();
			StartAppWrapper.loadAd();
			SetButtons(false);



			break;
		case ExtendedButtonType.DontShow:
			SetButtons(false);
			break;
		}


		// If vote button has been pressed, hide it.
		if (PlayerPrefs.GetInt ("voteClick", 0) == 1) {
			if(Application.loadedLevel==0 && GameObject.Find("BtnVoteFor").activeInHierarchy){
				GameObject.Find("BtnVoteFor").gameObject.SetActive(false);
			}
		}

	}

	void Update(){
		switch (ButtonsType) {
		case ExtendedButtonType.Show:
			updateNCTime -= Time.unscaledDeltaTime;
			if (updateNCTime < 0.0f) {
				SetButtons (true);
				AudioSource.PlayClipAtPoint(NotificationSound, Camera.main.transform.position);
				BtnNotificationCount.GetComponentInChildren<Text>().text = UnityEngine.Random.Range(1,3).ToString();
				updateNCTime = NcUpdateTime;
			}
			break;
		case ExtendedButtonType.PeriodicShow:
			if (periodStatus) {
				periodLifeTime -= Time.unscaledDeltaTime;
				if (periodLifeTime < 0.0f) {
					SetButtons (false);
					periodStatus = false;
					periodLifeTime = PeriodLifeTime;
				}
			} else {
				periodTime -= Time.unscaledDeltaTime;
				if (periodTime < 0.0f) {
					SetButtons(true);
					AudioSource.PlayClipAtPoint(NotificationSound, Camera.main.transform.position);
					periodStatus = true;
					periodTime = PeriodTime;
				}
			}
			break;
		case ExtendedButtonType.DontShow:
			break;
		}
	}

	void SetButtons(bool val)
	{
		BtnMoreGames.SetActive (false);
		BtnVoteGame.SetActive (false);
		BtnNotificationCount.SetActive (false);
		switch (ButtonsMode) 
		{
		case ExtendedButtonsMode.OnlyVoteButton:
			BtnVoteGame.SetActive (val);
			break;
		case ExtendedButtonsMode.OnlyMoreButton:
			BtnMoreGames.SetActive(val);
				BtnNotificationCount.SetActive (val);
				if(val){
					BtnNotificationCount.GetComponentInChildren<Text>().text = UnityEngine.Random.Range(1,3).ToString();
				}
				break;
		case ExtendedButtonsMode.AllButtons:
			BtnMoreGames.SetActive (val);
			BtnVoteGame.SetActive (val);
			BtnNotificationCount.SetActive (val);
			if(val){
				BtnNotificationCount.GetComponentInChildren<Text>().text = UnityEngine.Random.Range(1,3).ToString();
			}
			break;
		}
	}

	// when the ad availability changes, this will be called
	public void OnAdAvailabilityChange(bool availability, string zoneId) {
		if (availability && zoneId==zoneString)
		{
			// AdColony ad is available
			Debug.Log("Adcolony hazır.");
			AdcolonyReady = true;
			if (BtnMoreGames.activeInHierarchy) {
				BtnNotificationCount.SetActive (true);
				BtnNotificationCount.GetComponentInChildren<Text> ().text = UnityEngine.Random.Range (1, 3).ToString ();
				AudioSource.PlayClipAtPoint(NotificationSound, Camera.main.transform.position);
			}
		}
		else
		{
			Debug.Log("Adcolony hazır değil.");
			AdcolonyReady = false;
			BtnNotificationCount.SetActive (false);
			// AdColony ad is not available
		}
	}


	public void btnMoreGames()
	{

			Debug.Log(gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");

		StartCoroutine(ShowAd(0.00002f));
		
	}


	public void  btnVoteGame()
	{

		#if UNITY_ANDROID


		RewardVote ();

					Application.OpenURL ("https://play.google.com/store/apps/details?id=" + BundleId);
				
				if (PnlLoading.activeInHierarchy) {
					PnlLoading.SetActive (false);
				}

		#endif
	}

	public static IEnumerator ShowAd(float s)
	{
			yield return new WaitForSeconds(s);
			StartAppWrapper.showAd();
			StartAppWrapper.loadAd();

	}


	void RewardVote(){


		if (PlayerPrefs.GetInt ("voteClick", 0) == 0) {
			PlayerPrefs.SetInt ("voteClick", 1);

			int GoldCount = PlayerPrefs.GetInt ("goldCount");
			
			GoldCount += 20000;
			
			PlayerPrefs.SetInt ("goldCount", GoldCount);
		}

	}

}
