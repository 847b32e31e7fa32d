using UnityEngine;

/// <summary>
/// Health of a target. AnimationControl sends PlayerDamage to the target's root on each hit; the
/// hit that takes health from above zero to zero or below gives the player startHp exp, once.
/// </summary>
public class otherAnimalHealth : MonoBehaviour {
	public int startHp=100;
	public int health;

	void Awake(){
		health=startHp;
	}

	public void PlayerDamage(int _damage){
		bool wasAlive=health>0;
		health-=_damage;
		if(wasAlive&&health<=0)
			GameObject.Find("Game").GetComponent<Game>().setExp(startHp);
	}
}
