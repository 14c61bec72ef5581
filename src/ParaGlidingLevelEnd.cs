/*
 * Ends the paragliding level when an object tagged "enemy" enters this trigger. It reports the
 * death, spawns an explosion half a unit above that object, and then turns off its own collider.
 */
using UnityEngine;

public class ParaGlidingLevelEnd : MonoBehaviour {
    public GameObject Explosion;

    public CostantForce Target;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("enemy"))
        {
            FindObjectOfType<Sniper3DEnemyHandler>().ParaGlidingLevelDeath();
            // The collider stays on for 0.5 seconds, so enemies entering in that time trigger
            // again.
            Invoke("doneColllision", 0.5f);
            Object.Instantiate(Explosion, new Vector3(collision.transform.position.x, collision.transform.position.y+0.5f, collision.transform.position.z), Quaternion.identity);
           
          

        }
    }

    void doneColllision()
    {
        gameObject.GetComponent<Collider>().enabled = false;
    }
}
