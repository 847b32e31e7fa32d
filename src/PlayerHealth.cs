/*
 * Keeps the player's health, saved under "hp", against a maximum of level*5+405 taken from the
 * Game object; level 3 gives 420. Damage, healing and level-ups change the value and write it back
 * at once. When health reaches zero, Update marks the player dead and, six seconds later, asks
 * CanvasControl for the finish page. resumeLife refills health, takes back part of the current
 * level's experience and moves the player to a random "swap" spawn point.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	public GameObject damageText;
	public TextMesh txtDamage;
		public Text _hpText;
		public int health ;
		public int startHP;
		public GameObject blood;
		public bool isDeath;
		
		GameObject startObj;
	// Use this for initialization
	void Start () {
		health = PlayerPrefs.GetInt("hp", 405);
		startHP=GameObject.Find("Game").GetComponent<Game>().level*5+405;
		startObj=GameObject.Find("StartPoint");
			_hpText=GameObject.Find("Level/Level_hp/Text").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
			if(health>0)
		_hpText.text=health+string.Empty;
			else{
				GetComponent<PlayerControls>().isDeath=true;
				deathAnimal();
				_hpText.text="0";
			}
	}
	//hasar
	public void PlayerDamage(int _damage){
		txtDamage.text="-"+_damage;
			damageText.animation.Play("damageAnimation");
			// Random.Range with int arguments excludes the maximum, so the blood offset is -1 or
			// 0.
			Instantiate(blood,new Vector3(transform.position.x,transform.position.y+Random.Range(-1,1),transform.position.z),Quaternion.identity);
			health-=_damage;
            PlayerPrefs.SetInt("hp",health );
			GetComponent<PlayerControls>().isHit=true;
	}
	public void deathAnimal(){
		// Update calls this every frame at zero health; the isDeath guard keeps it from queuing
		// more than one finish page.
		if(!isDeath){
			isDeath=true;
			Invoke("LifeObje",6);
		}
	}
	void LifeObje(){
		GameObject.Find("Game").GetComponent<CanvasControl>().FinishPage(true);
	}
	public void resumeLife(){ 
		//max can
		startHP=GameObject.Find("Game").GetComponent<Game>().level*5+405;
		PlayerPrefs.SetInt("hp",startHP);
		
		// Example: at level 2 the span 600-400 times -0.2 gives setExp(-40). Level 1 loses
		// nothing.
		if(GameObject.Find("Game").GetComponent<Game>().level>1 && GameObject.Find("Game").GetComponent<Game>().level<Game._exp.Length)
		GameObject.Find("Game").GetComponent<Game>().setExp(Mathf.FloorToInt((Game._exp[GameObject.Find("Game").GetComponent<Game>().level]-Game._exp[GameObject.Find("Game").GetComponent<Game>().level-1])*-0.2f));
		
		GameObject []respawn = GameObject.FindGameObjectsWithTag("swap");
		startObj=respawn[Random.Range(0,respawn.Length)];
		GetComponent<PlayerControls>().isDeath=false;
	    gameObject.transform.position=startObj.transform.position;
		gameObject.transform.rotation=startObj.transform.rotation;
			health = PlayerPrefs.GetInt("hp", health);
			isDeath=false;
			
	}
	
	public void setHp(int _hp){
		txtDamage.text = "+" + _hp + " Health";
        startHP = GameObject.Find("Game").GetComponent<Game>().level * 5 + 405;
        damageText.animation.Play("damageAnimation");

        health += _hp;
        if (health >= startHP)
        {
            health = startHP;
        }
            PlayerPrefs.SetInt("hp", health);			
	}
	
	public void levelUp(){
		startHP=GameObject.Find("Game").GetComponent<Game>().level*5+405;
		PlayerPrefs.SetInt("hp",startHP);
		health = PlayerPrefs.GetInt("hp", health);			
	}
}
