/*
 * Cycles the main camera through the _anim clips, advancing before it plays. With three clips,
 * successive calls play 1, 2, 0. cameraReset hands off to CameraFollowExample.resetCamera.
 */
using UnityEngine;

public class cameraChange : MonoBehaviour {
    public GameObject _camera;
    public AnimationClip[] _anim;
    int i = 0;

	// Use this for initialization
	void Start () {
        _camera = Camera.main.transform.gameObject;

	}
	
	// Update is called once per frame
	void Update () {

	}
    public void cameraChange_()
    {
        i++;
        if (i >= _anim.Length)
        {
            i = 0;
        }

     _camera.animation.Play(_anim[i].name);
    }
	

    public void cameraReset()
    {
        _camera.GetComponent<CameraFollowExample>().resetCamera();
    }
}
