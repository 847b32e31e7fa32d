/*
 * Spins a health pickup that heals the Player-tagged object it touches and then destroys itself.
 * It also destroys itself when it is far from the player, or when it is still above y 0.5 once a
 * delay has passed.
 */
using UnityEngine;

public class setHp : MonoBehaviour
{
    public AudioClip healthClip;
    public int hp = 40;
    public float rotationAmount = 5f;//dönme hızı
    /// <summary>
    /// This is the delay in seconds before the single height check; controls records that the check
    /// has run.
    /// </summary>
    public float timeCount = 10f;
    GameObject target;
    private bool controls;
    // Use this for initialization
    void Start()
    {
        target = GameObject.FindWithTag("Player");

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0f, rotationAmount, 0f));
        float distance = (target.transform.position - transform.position).magnitude;
        // This check runs every frame whatever the delay, so a pickup more than 225 units from the
        // player is removed at once.
        if (distance > 225)
        {
            Destroy(gameObject);
        }
        if (!controls)
        {
            if (timeCount > 0)
            {
                timeCount -= Time.deltaTime;
            }
            else
            {
                controls = true;
                if (transform.position.y > .5f)
                {
                    Destroy(gameObject);
                }

            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            AudioSource.PlayClipAtPoint(healthClip, Camera.main.transform.position);
            // Integer Random.Range excludes its maximum: with hp 40 this heals 30 to 49.
            other.gameObject.GetComponent<PlayerHealth>().setHp(hp + Random.Range(-10, 10));
            Destroy(gameObject);
        }


    }
}
