/*
 * Turns its own GameObject off, 0.01 s after Start or 3 s after _Start.
 */
using UnityEngine;

public class activeFalseObje : MonoBehaviour {

	public void _Start () {
	Invoke("activeNot",3);
    }
	
	public void Start () {
	Invoke("activeNot",0.01f);
	}
	void activeNot(){
		print("deneme");
		gameObject.SetActive(false);
	}
	void Update () {
	
	}
}
