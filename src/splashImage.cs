using UnityEngine;

public class splashImage : MonoBehaviour {

	/// <summary>
	/// PanelSplash reads this from the object named _UNITY_ANALYTICS.
	/// </summary>
	public Sprite splashSprite;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
}
