/*
 * Plays a character's clips on its Animation component and applies its attack damage. Awake caches
 * the PlayerControls on the root object and uses that object's animalSound length as the cooldown
 * for its sound call. Update raises maxDamage with the Game level every frame. Attacks play a
 * random attack clip and send PlayerDamage to the selectAnimal target's root. attackAnimation also
 * calls ExplosionDamage on nearby "other" objects.
 */
using UnityEngine;
using System.Collections;

public class AnimationControl : MonoBehaviour {
	
	private Animation anim;
	public  AnimationClip[] walk;
	public  AnimationClip[] run;
	public AnimationClip[] jumping;
	public AnimationClip[] atack;
	public AnimationClip[] idle;
	public AnimationClip[] hit;
	public AnimationClip[] eating;
	public AnimationClip[] death;
	/// <summary>
	/// deathAnimation sets this when it starts the death clip, so the clip is not played again
	/// while it stays true.
	/// </summary>
	public bool isDeath=false;
	/// <summary>
	/// Selects walk[1] for walking and gates both attack methods; while false, no attack clip or
	/// damage happens.
	/// </summary>
	public bool isCheeting;
	private bool isHitAnim=false;
	private int hitAnimCount;
	public AudioClip swap;
	private PlayerControls ply;
	public bool isAtackAnim=false;
    public Transform target;
	public int minDamage=5,maxDamage=15;
	int startMaxDamage;
	private float attackRepeatTime;
	/// <summary>
	/// Next Time.time at which ply.sesCal may fire again.
	/// </summary>
	private float attackTime;
	private float attackRangeA=1.5f;
	private float attackRangeB=2f;
	public GameObject atack2Text;
	void Awake(){
		atack2Text=GameObject.Find("Image_player");
		ply=transform.root.gameObject.GetComponent<PlayerControls>();
		// The cooldown equals the sound's length, so a new sesCal call only comes after the
		// previous sound has had time to finish.
		attackRepeatTime=ply.animalSound.length;
		startMaxDamage=maxDamage;
	}
	void Update()
	{
		// Example: with startMaxDamage 15 and level 4, maxDamage is 15+4*3=27.
		maxDamage=startMaxDamage+ GameObject.Find ("Game").GetComponent<Game>().level*3;
	}
		
	 public void jumpAnimation(){
		// Plays only when no clip is playing, so a jump never cuts another clip short.
		if(!GetComponent<Animation>().isPlaying)	
		GetComponent<Animation>().Play(jumping[0].name);
	}
	
	
	 public void  walkAnimation (){
       
			// walk[1] is used only when a second clip exists and isCheeting is true.
			if(walk.Length>1)
		   {
			  
			  if(isCheeting)
		      {
				GetComponent<Animation>().Play(walk[1].name);
			 }
			  else
			  {
				GetComponent<Animation>().Play(walk[0].name);
			  }
		   }
           else
		   {
             	GetComponent<Animation>().Play(walk[0].name);
		   }
		
	}
	
	
	 public void  runAnimation (){
		
		GetComponent<Animation>().Play(run[0].name);
	}
	public void  deathAnimation (){
		if(!GetComponent<Animation>().isPlaying && !isDeath){
				isDeath=true;
			GetComponent<Animation>().Play(death[0].name);
		}
	}
	
	public void  idleAnimation (){
		if(!GetComponent<Animation>().isPlaying)	
		GetComponent<Animation>().Play(idle[Random.Range(0,idle.Length)].name);
	}
	
	public void  hitAnimation (){
		isHitAnim=false;
		// Checks every hit clip so a running hit clip is not restarted.
		for(var a=0;a<hit.Length;a++){
			if(GetComponent<Animation>().IsPlaying(hit[a].name)){
				isHitAnim=true;		
			}
		}
		if(!isHitAnim){
			hitAnimCount=Random.Range(0,hit.Length);
			StartCoroutine(hitAnim());
		GetComponent<Animation>().Play(hit[hitAnimCount].name);	
		}
		
	}
	
	IEnumerator hitAnim(){
		// Clears ply.isHit once the chosen hit clip's length has passed.
		yield return new WaitForSeconds (hit[hitAnimCount].length);
		ply.isHit=false;
	}
	
	 public void  attackAnimation (){
		
		if(isCheeting)
		{
		isAtackAnim=false;
		for(var a=0;a<atack.Length;a++){
			if(GetComponent<Animation>().IsPlaying(atack[a].name)){
				isAtackAnim=true;		
			}
		}
		if(!isAtackAnim){
               // Limits only the sesCal sound; the attack clip and damage still run on every call.
               if (Time.time > attackTime) {
			ply.sesCal();
			attackTime = Time.time + attackRepeatTime;
		}
			GetComponent<Animation>().Play(atack[Random.Range(0,atack.Length)].name);
			target = GameObject.Find("Game").GetComponent<selectAnimal>().target.root;
			AudioSource.PlayClipAtPoint(swap, Camera.main.transform.position);
			// Damage is minDamage..maxDamage-1. For example, 5..26 when maxDamage is 27.
			if(target)
				target.gameObject.SendMessage("PlayerDamage",Random.Range(minDamage,maxDamage));
				// Runs whether or not a target was found; the if above governs only the
				// SendMessage line.
				ExplosionDamage(transform.position,1);
		}
	}		
	}
	
	public void  attackAnimation2(){
		// Below level 10 this only shows atack2Text, and no attack happens.
		if(GameObject.Find("Game").GetComponent<Game>().level>=10){
		if(isCheeting){
			if (Time.time > attackTime) {
				ply.sesCal();
				attackTime = Time.time + attackRepeatTime;
			}
			GetComponent<Animation>().Play(atack[Random.Range(0,atack.Length)].name);
			target = GameObject.Find("Game").GetComponent<selectAnimal>().target.root;
			AudioSource.PlayClipAtPoint (swap, Camera.main.transform.position);
			// Fixed damage of 5..9, which does not grow with level.
			if(target)
				target.gameObject.SendMessage("PlayerDamage",Random.Range(5,10));
		}
		}else{
			atack2Text.SetActive(true);
		}
	}
	
	public void  eatingAnimation (){
		if(!GetComponent<Animation>().isPlaying){
		GetComponent<Animation>().Play(eating[Random.Range(0,eating.Length)].name);
		}
	}
	


	
		
	public void ExplosionDamage(Vector3 center,int _count){
		Collider[] hitColliders = Physics.OverlapSphere(center, attackRangeA); //distance kadar uzaklıktaki nesneleri toplar.
		// _count 0 uses radius 1.5 and _count 1 uses radius 2; any other value keeps the first 1.5
		// query.
		if(_count==0)
			hitColliders= Physics.OverlapSphere(center, attackRangeA);
		else if(_count==1)
			hitColliders= Physics.OverlapSphere(center,attackRangeB);
		int i = 0;
		
		while (i < hitColliders.Length) {
			print (hitColliders[i].gameObject.tag);
			// Only "other"-tagged objects take damage, and each one must carry a cityObje
			// component.
			if(hitColliders[i].gameObject.tag=="other")
            {
				hitColliders[i].gameObject.GetComponent<cityObje>().damageObje();
			}else if(hitColliders[i].gameObject.tag=="human")
			{
            }
			i++;
		}
	}
	
	void OnDrawGizmosSelected() {
		Gizmos.color = Color.yellow;
		// Yellow sphere shows the 1.5 radius and green shows the 2 radius used by ExplosionDamage.
		Gizmos.DrawWireSphere(transform.position, attackRangeA);
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere (transform.position, attackRangeB);
	}
}
