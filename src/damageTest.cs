/*
 * Prints the name of every collider within attackRadius of this object when deneme is called. It
 * also draws that radius as a yellow wire sphere while the object is selected in the editor.
 */
using UnityEngine;

public class damageTest : MonoBehaviour {
	
	  public float attackRadius = 2f;
	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void deneme(){
		ExplosionDamage(transform.position,attackRadius);	
	}
    public void ExplosionDamage(Vector3 center, float radius)
    {
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        for (int i = 0; i < hitColliders.Length; i++)
        {
			print(hitColliders[i].name);
            
        }

    }
	void OnDrawGizmosSelected() {
    	Gizmos.color = Color.yellow;
    	Gizmos.DrawWireSphere (transform.position, attackRadius);
	}
	
}
