using UnityEngine;

public class timeScale : MonoBehaviour {

	public float scle = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame, so a pause set elsewhere gets overridden.
		Time.timeScale = scle;
	}
}
