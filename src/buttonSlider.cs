/*
 * StartSLider fills the slider in steps of jump, one step per second, until the next value would
 * pass 100. With jump 25 it shows 0, 25, 50, 75 and 100.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class buttonSlider : MonoBehaviour {
	public Slider barvalue;
	float maxslidervalue = 100.0f;
	public int jump;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private IEnumerator IncreaseSliderValue(){
		int val = 0;
        while (val <= maxslidervalue){
            barvalue.value = val;
			print(barvalue.value);
            yield return new WaitForSeconds(1f);
			val+=jump;

        }
	}
	public void StartSLider(){
		StartCoroutine(IncreaseSliderValue());
	}
}
