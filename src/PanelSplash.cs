/*
 * While enabled, shows the sprite from the "_UNITY_ANALYTICS" object, freezes game time and mutes
 * audio; it counts down in real time, disables itself, and OnDisable restores time and sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSplash : MonoBehaviour {

	float SplashTime = 6.0f;

	void OnEnable(){
		transform.GetChild (0).gameObject.SetActive (false);
		GetComponent<Image>().color = Color.white;
		GetComponent<Image>().sprite = GameObject.Find("_UNITY_ANALYTICS").GetComponent<splashImage>().splashSprite;

		Time.timeScale = 0;
		AudioListener.volume = 0;
		AudioListener.pause = true;
	}

	void Update(){
		// Unscaled time is needed here because timeScale is 0 while the splash shows.
		SplashTime -= Time.unscaledDeltaTime;
		if (SplashTime < 0.0f) {
			gameObject.SetActive (false);
			SplashTime = 5.0f;
		}
	}

	void OnDisable(){
		Time.timeScale = 1;
		AudioListener.volume = 1;
		AudioListener.pause = false;
	}

}
