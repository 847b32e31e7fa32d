using UnityEngine;

public class building : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Logs the name of every collider inside the trigger on each physics step.
	/// </summary>
	void OnTriggerStay(Collider other){
		print(other.gameObject.name);
	}
}
