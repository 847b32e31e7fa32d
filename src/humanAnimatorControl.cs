using UnityEngine;

/// <summary>
/// A human the player can target. id indexes selectAnimal's humanName as is: 0 Woman, 1 Man.
/// </summary>
public class humanAnimatorControl : MonoBehaviour {
	public int id;
	public AudioClip humanSound;

	public void sesCal(){
		AudioSource.PlayClipAtPoint(humanSound,Camera.main.transform.position);
	}
}
