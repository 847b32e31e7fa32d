/*
 * Deactivates its GameObject time seconds after Start, 0.03 by default.
 */
using UnityEngine;

public class DeadObje : MonoBehaviour {
	public float time=0.03f;
	// Use this for initialization
	void Start () {
		
		Invoke("deadObje",time);
	}
	
	void deadObje(){
		transform.gameObject.SetActive(false);
	}
}
