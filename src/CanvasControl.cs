/*
 * Controls the game's UI panels and time scale and calls StartAppWrapper at intervals. A countdown
 * in Update and a counter of opened panels both lead to reklamBas, which resets both and starts
 * ShowAd.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using StartApp;
public class CanvasControl : MonoBehaviour {

	public GameObject pausePanel;
	public GameObject FinishPanel;
	public GameObject levelPanel;
	public Text _txtHeader;
	public Text _txtDesc;
	public GameObject[] kontrolPanel;  
	public GameObject missionPanel;
	int reklamCount=0;
	public float reklamTime=100;
	// Use this for initialization
	void Start () {
		pausePanel.SetActive(false);
		FinishPanel.SetActive (false);
		levelPanel.SetActive (false);
		missionPanel=GameObject.Find ("questPanel");
		// When InitGame.versiyon is 1 or less, the quest panel stays hidden.
		if(InitGame.versiyon<=1){
			missionPanel.SetActive(false);
		}
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		// The first reklamBas comes after 50 seconds; each later one comes 120 seconds after the
		// previous reset.
		reklamTime=50;
	}
	
	void Update(){
		if(reklamTime>0)
			reklamTime-=Time.deltaTime;
		else{
			reklamBas(0.05f);
		}
	}
	
	public void kontrolPanelSet(bool _value){
		for(var a=0;a<kontrolPanel.Length;a++){
			kontrolPanel[a].SetActive(_value);
		}
	}
	public void  pauseMenu (bool isPause){
		kontrolPanelSet(!isPause);
		pausePanel.SetActive (isPause);
		if (isPause) {
						// 0.05 slows the game rather than stopping it; scaled timers run at one
						// twentieth speed.
						Time.timeScale = 0.05f;

				} else {

						Time.timeScale = 1;
				}
		}
	
	public void setTime(float _value){
		Time.timeScale=_value;
	}

	public void  RestartLevel (){
		Application.LoadLevel(Application.loadedLevelName);
	}
	public void  MenuButton (){
		Application.LoadLevel(0);
	}
	
	public void  FinishPage (bool isPanelOpen){
		kontrolPanelSet(!isPanelOpen);
		FinishPanel.SetActive (isPanelOpen);
		// Shared with _missionLevelPanel, so every second panel opening from either method
		// triggers reklamBas.
		reklamCount++;
		if (reklamCount>=2) {
						reklamBas(0.75f);
				}
		if (isPanelOpen) {

						Time.timeScale = 0.05f;
						// Radar is turned off while the finish panel shows.
						GetComponent<Radar> ().enabled = false;

				} else {
						GetComponent<Radar> ().enabled = true;
						GameObject.FindWithTag ("Player").GetComponent<PlayerHealth> ().resumeLife ();
						Time.timeScale = 1;
				}
	}
	
	public void resumeButton(){
		GameObject.FindWithTag("Player").GetComponent<PlayerHealth>().resumeLife();	
	}
	public void _missionLevelPanel(bool isMission,int a,string _a,int _aExp)
	{
		levelPanel.SetActive (true);
		if (isMission) {
						_txtHeader.text = "new mission !";
						_txtDesc.text = "The new task.\n" + a.ToString () + " units to kill " + _a + "\n +" + _aExp + " Exp";
		} else {
			// The level comes from the Game component on this same object.
			_txtDesc.text="\n"+GetComponent<Game>().level+ ". level + "+ a.ToString () + " HP\n+ "+_aExp+"Damage";
			_txtHeader.text="Congratulations to new levels !";
		}
		reklamCount++;
		if (reklamCount>=2) {
						reklamBas(0.75f);
				}
	}

	public void reklamBas(float s){
		print ("burda reklam basılacakkk");
		reklamTime = 120;
		reklamCount=0;
						StartCoroutine (ShowAd (s));
	}

	/// <summary>
	/// Waits s twice, so reklamBas(0.75f) shows after 1.5 seconds of scaled time, then loads the
	/// next one.
	/// </summary>
	public static IEnumerator ShowAd(float s ) {
	
		yield return new WaitForSeconds(s);
		yield return new WaitForSeconds(s);
		StartAppWrapper.showAd();
		StartAppWrapper.loadAd ();

	}
	
}
