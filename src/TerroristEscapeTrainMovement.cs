/*
 * Starts a train once the level begins, slows it from 50 to a stop and, after TrainTime, releases
 * an enemy. When that enemy reaches this trigger, the train speeds back up and the level ends
 * through the enemy handler. The speed is shared with TrainMovement through its get and set
 * methods.
 */
using UnityEngine;
using System.Collections;

public class TerroristEscapeTrainMovement : MonoBehaviour

{
    public TrainMovement Train;
    public float TrainTime;
    public float StayTime;
    float speed;
    public EnemyMovementtowardtrain enemy;
    bool enemyReached;
    bool firsttime = true;
    // Use this for initialization
    void Start()
    {
        speed = Train.GetSpeed();
    }

    // Update is called once per frame
    void Update()
    {
        // The firsttime flag lets this start sequence run only once, and both coroutines then
        // change the same train speed in parallel.
        if (firsttime == true && Constants.BeginPressed == true && Constants.IsTrainNeedToStart)
        {
            firsttime = false;
            Train.enabled = true;
            StartCoroutine(StopTrain());
            StartCoroutine(DeAccelerateTrainSpeed());
        }
    }

    public IEnumerator StopTrain()
    {

        yield return new WaitForSeconds(TrainTime);
        Train.SetSpeed(0);
        enemy.enabled = true;
    }
    public IEnumerator DeAccelerateTrainSpeed()
    {
        Train.SetSpeed(50f);
        // Drops 2.5 per second, so from 50 the train stops after 20 steps, unless StopTrain sets
        // zero sooner and ends the loop.
        while (Train.GetSpeed() > 0)
        {
            Train.SetSpeed(Train.GetSpeed() - 2.5f);
            yield return new WaitForSeconds(1.0f);

        }
    }
    IEnumerator AccelerateTrainSpeed()
    {
        while (Train.GetSpeed() < 50)
        {
            Train.SetSpeed(Train.GetSpeed() + 2.5f);
            yield return new WaitForSeconds(1.0f);

        }
    }


    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("enemy"))
        {
            enemyReached = true;
            enemy.gameObject.SetActive(false);
            StartCoroutine(AccelerateTrainSpeed());
            if (enemyReached)
            {
                FindObjectOfType<Sniper3DEnemyHandler>().ParaGlidingLevelDeath();
            }
        }
    }
}
