using UnityEngine;

public class txtUyari : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Only deactivates this object; SetActive(true) shows it again.
    /// </summary>
    public void closeTxt()
    {
        gameObject.SetActive(false);
    }
}
