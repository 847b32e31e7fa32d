/*
 * Lets a scene object show its first child when damaged and restore itself after a random delay of
 * 6 to 15 seconds.
 */
using UnityEngine;

public class cityObje : MonoBehaviour {

	Transform startPosition;
	
	Vector3 startpoisiton;
	Vector3 eular;
	
	Vector3 cstartpoisiton;
	Vector3 ceular;
	
	float startTime;
	public bool isDamage=false;
	public float time=10; 

	
	void Awake(){
		time+=Random.Range(-4f,5f);
		
		// The child is nudged by up to 0.03575 on each axis before Start records its position, so
		// a reset returns it to the nudged spot.
		Vector3 vv=transform.GetChild(0).localPosition;
		vv.x+=Random.Range(-0.03575f,0.03575f);
		vv.y+=Random.Range(-0.03575f,0.03575f);
		vv.z+=Random.Range(-0.03575f,0.03575f);
		transform.GetChild(0).localPosition=vv;
	}
	
	void Start () {
		startPosition=transform;
		
		startpoisiton=transform.position;
		eular=startPosition.localEulerAngles;
		
		cstartpoisiton= transform.GetChild(0).localPosition;
		ceular=transform.GetChild(0).localEulerAngles;

		startTime=time;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isDamage){
			if(time>0){
				time-=Time.deltaTime;	
			}else{
				// The countdown restarts from the randomized value, so each object keeps its own
				// delay.
				time=startTime;
				startPoint();
			}
		}
	}
	public void damageObje(){
		// Repeated damage while the object is already damaged neither restarts the countdown nor
		// changes anything.
		if(!isDamage){
		isDamage=true;
		gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	void startPoint(){
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(0).localPosition=cstartpoisiton;
		transform.GetChild(0).localEulerAngles=ceular;
		
		transform.position=startpoisiton;
		transform.localEulerAngles=eular;
		isDamage=false;
	}	
}
