using UnityEngine;

/// <summary>
/// An animal the player can target. selectAnimal shows animalsName[animalID-1] and
/// otherImage[animalID-1], so animalID is 1-based.
/// </summary>
public class otherAnimal : MonoBehaviour {
	public int animalID=1;
	public AudioClip animalSound;

	public void sesCal(){
		AudioSource.PlayClipAtPoint(animalSound,Camera.main.transform.position);
	}
}
