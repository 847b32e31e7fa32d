/*
 * Forwards UI button events to the PlayerControls on the object tagged Player, which is found in
 * Start, so the buttons must not fire before Start has run.
 */
using UnityEngine;

public class UIControl_ : MonoBehaviour {

    
	PlayerControls _player;
	
	   // Use this for initialization
    void Start () {
        _player = GameObject.FindWithTag("Player").GetComponent<PlayerControls>();
    }
	
	public void PlayerJump(bool isPress){
		_player.PlayerJump(isPress);
	}
	
	public void PlayerAtack(bool isPress){
		_player.PlayerAtack(isPress);
	}
	public void playerAtack2(){
		_player.playerAtack2();
	}
	public void PlayerRun(bool isPress){
		_player.PlayerRun(isPress);
	}
}
