/*
 * Tracks the player's experience total, saved in PlayerPrefs under "currentExp", and turns it into
 * a level through the ascending _exp threshold table. OnEnable finds the UI and text objects by
 * name, reads the saved total, and sets the level and scale. Unity runs Awake before OnEnable, so
 * currentAnimal is already set when OnEnable uses its name. setExp changes the total and reruns
 * calculateLevel, which on a rise plays the level-up effect and sound, refills health through
 * PlayerHealth.levelUp and opens a panel four seconds later. Update redraws the slider and the
 * percent label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour {
    public Slider _slider;
	public Text levelText,levelYuzde;
	public int currentExp;
	public GameObject currentAnimal,levelUPeffect;
	/// <summary>
	/// A total above _exp[L-1] but not above _exp[L] is level L, so the table must stay ascending.
	/// </summary>
	public static int[] _exp= new int[] { 0,
		400,600,1000,1600,2600,3800,5240,6968,9041,11529,  14515,18099,22398,27558,33750,
		41180,50096,60795,73635,89042,107530,129716,156339,188287,   226625,272630,327836,394084,473581,
		568977,683452,820823,985667,1183481,1420857,1705709,2047531,2457717,2949941,3540609,
		4249411,5099973,6120648,7345457,8815229,10578955,12695426,15235191,18282909,21940171,
		26328886,31595343,37915092
		};
	
    public int level = 1;
	public int animalID = 1;
	public int oldLevel=1;

    public AudioClip levelUpClip;
	public Vector3 startLocalScale;
	bool isFirstControl=false;
	public GameObject expText;
	public TextMesh _txtExp;
	
	void Awake () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		currentAnimal=GameObject.FindWithTag("Player");
		animalID=GameObject.FindWithTag("Player").GetComponent<PlayerControls>().id;
		startLocalScale=currentAnimal.transform.localScale;
	}
	
	
    void OnEnable()
    {		
		Time.timeScale=1;
		levelUPeffect=GameObject.FindWithTag("levelupObj");
		_slider = GameObject.Find("levelSlider").GetComponent<Slider>();
		levelText= GameObject.Find("Level/Level/Text").GetComponent<Text>();
		levelYuzde= GameObject.Find("levelSlider/Text").GetComponent<Text>();
		
		// A missing key reads as 1, which is above _exp[0]=0 and so gives level 1.
		currentExp=PlayerPrefs.GetInt("currentExp",1);
		
		if(GameObject.Find("expTexto"))
			expText=GameObject.Find("expTexto");
		else
			expText=GameObject.Find(currentAnimal.name+"/expText");
		
		if(GameObject.Find(currentAnimal.name+"/expText/expText"))
			_txtExp=GameObject.Find(currentAnimal.name+"/expText/expText").GetComponent<TextMesh>();
		else
			_txtExp=GameObject.Find(currentAnimal.name+"/expTexto/expText").GetComponent<TextMesh>();
			
		calculateLevel();
		scaleControl();
    }
	void Update () {
		
		// Example: currentExp 500 gives level 2 and a slider from 400 to 600; a becomes
		// (600-500)/200=0.5, then 1-0.5, then 50, shown as "% 50".
		_slider.minValue=_exp[level-1];
		_slider.maxValue=_exp[level];
		_slider.value=currentExp;
		levelText.text=level+string.Empty;
		
		float a=(_slider.maxValue-_slider.value)/(_slider.maxValue-_slider.minValue);
		a=1-a;
		a*=100;
		levelYuzde.text="% "+(int)a;
	}

	/// <summary>
	/// Level becomes one past the last threshold below currentExp, up to _exp.Length-1 so that
	/// Update's _exp[level] stays in the table. isFirstControl turns true at the
	/// first threshold that is not below, so the first pass only records oldLevel and loading a
	/// saved total never plays the level-up effect.
	/// </summary>
	void calculateLevel(){
		for(int i=0;i<_exp.Length-1;i++){
			if(_exp[i]<currentExp){
				level=i+1;
			if(isFirstControl&&level>oldLevel){
				oldLevel=level;
					// The effect plays only while levelUPeffect is inactive. oldLevel has already
					// been raised, so a rise that arrives while the effect is still showing passes
					// without an effect.
					if(!levelUPeffect.activeSelf){
						levelUPeffect.SetActive(true);
						levelUPeffect.GetComponent<activeFalseObje>()._Start();
						GameObject.Find(currentAnimal.name+"/levelSound").audio.Play();
					    GameObject.FindWithTag("Player").GetComponent<PlayerHealth>().levelUp();
					
						Invoke("panelOpenFunction",4);
						scaleControl();
					}
				}
			}else{
				isFirstControl=true;
				oldLevel=level;
			}
		}	
	}
	public void scaleControl(){
		// From version 3, the scale grows from 0.525 of the start scale at level 1 to exactly 1.0
		// at level 20. Above level 20 the scale is left unchanged.
		if(InitGame.versiyon>=3){
			if(level<=20){
				float ls=0.5f+0.025f*level;
				currentAnimal.transform.localScale=startLocalScale*ls;	
			}
		}
	}
	/*********************panelini acar*********/
		public void panelOpenFunction(){
		GetComponent<CanvasControl>()._missionLevelPanel(false,3,"aa",5);
			}
		/************expControl******/
	public void setExp(int _amount){
		// The saved total is raised and read back, then floored at 1.
		PlayerPrefs.SetInt("currentExp", PlayerPrefs.GetInt("currentExp",1)+_amount);
		currentExp=PlayerPrefs.GetInt("currentExp",1);
		
		if(currentExp<=0){
			currentExp=1;
			PlayerPrefs.SetInt("currentExp", 1);	
		}
		if(_txtExp)
			if(_amount>0)
				_txtExp.text="+"+_amount+" Exp";
			else
				_txtExp.text=_amount+" Exp Lose";
		if(expText)
			expText.animation.Play("expAnimation");
		calculateLevel();
	}
}
