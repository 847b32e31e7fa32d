// Stand-ins for the outside assets that src/ calls: the StartApp ad SDK's wrapper, the CN Controls
// touch joystick, the camera follow example and the radar. Small replacements, not those assets.
using System.Collections.Generic;
using UnityEngine;

namespace StartApp {
	/// <summary>Writes what it was asked and shows no ad.</summary>
	public static class StartAppWrapper {
		public static void init() { Debug.Log("StartApp: init"); }
		public static void loadAd() { Debug.Log("StartApp: loadAd"); }
		public static void showAd() { Debug.Log("StartApp: showAd"); }
	}
}

/// <summary>The touch joystick: GetAxis returns what the host's touch input last set.</summary>
public class CNAbstractController : MonoBehaviour {
	readonly Dictionary<string, float> axes = new Dictionary<string, float>();

	public float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
	public void SetAxis(string axisName, float value) { axes[axisName] = value; }
}

/// <summary>Remembers where the camera stood when the level started.</summary>
public class CameraFollowExample : MonoBehaviour {
	Vector3 startPosition;

	void Awake() { startPosition = transform.position; }
	public void resetCamera() { transform.position = startPosition; }
}

/// <summary>The scripts only switch the radar on and off.</summary>
public class Radar : MonoBehaviour { }
