/*
 * Moves the object along a list of waypoints once Constants.BeginPressed turns true, and holds at
 * each one until enough enemies are killed there. Movement polls every frame and steps toward the
 * current waypoint. It advances when enemyKilled reaches that waypoint's Enemies_atThatPosion
 * count.
 */
using UnityEngine;
using System.Collections;

public class PlayerMovement : MonoBehaviour {

    public MovementStruct[] positions;
    int current_index;
    public int enemyKilled = -1;
    bool isStart = false;
    public float previousvalue;
    public Animator anim;
	// Use this for initialization
	void Start () {
        
        StartCoroutine(BobbleMovement());
        StartCoroutine(Movement());

    }

    IEnumerator Movement()
    {
        while (true)
        {
            if ((isStart) && (current_index < positions.Length))
            {
                // Within 9 units the object is reparented to the waypoint's parent, so from then
                // on it follows that parent.
                if (Vector3.Distance(transform.position, positions[current_index].Pos.position) < 9f)
                {
                    transform.parent = positions[current_index].parent;
                }


                // Speed is a distance per frame, not per second, because MoveTowards gets it
                // without scaling by time.
                transform.position = Vector3.MoveTowards(transform.position, positions[current_index].Pos.position, positions[current_index].Speed);

                if (enemyKilled == positions[current_index].Enemies_atThatPosion)
                {

                    // With Enemies_atThatPosion = 3, the object moves on once enemyKilled reaches
                    // 3, then counts from 0 again after a 1 second pause.
                    current_index += 1;
                    enemyKilled = 0;
                    yield return new WaitForSeconds(1f);
                }

            }
            else
            {
                isStart = Constants.BeginPressed;
            }
				
            yield return new WaitForEndOfFrame();
        }
    }



    IEnumerator BobbleMovement()
    {
        while(!isStart)
        {
            yield return new WaitForEndOfFrame(); 
        }
        while(isStart)
        {

            if((current_index<positions.Length)&&(Vector3.Distance(transform.position, positions[current_index].Pos.position) > 1f))
            {
                                
                    yield return new WaitForSeconds(1f);
                
               
            }
            yield return new WaitForSeconds(0.1f); 
            
               

        }
    }

}
