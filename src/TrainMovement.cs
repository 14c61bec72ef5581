/*
 * Moves an object each frame along one local axis at a settable speed. It starts only after the
 * begin flag is set and pauses during a kill shot. In zigzag mode it steers toward track points
 * whose trigger names give the next index. Other scripts read and change the speed through
 * GetSpeed and SetSpeed.
 */
using UnityEngine;
using System.Collections;

public class TrainMovement : MonoBehaviour
{
    public float Speed = 100;
    public Direction SelectedDirection = Direction.Down;
    public bool isStart;
    public bool ZigZagMovement;
    public float StartingSpeed = 120f;
    public bool isVeriationSpeedLevel;
    public float WaitingTime = 4f;
    /// <summary>
    /// Speed actually applied each frame; Speed and StartingSpeed only seed it.
    /// </summary>
    float localSpeed;
    // Start is called before the first frame update
    void Start()
    {
        if (isVeriationSpeedLevel)
        {
            StartCoroutine(Speedvariation());
        }
        else
        {
            localSpeed = Speed;
        }
        StartCoroutine(MovementRoutine());
        if (ZigZagMovement)
        {
            transform.LookAt(FindObjectOfType<TrainZigZag>().points[0].transform);

        }
    }
    public void SetSpeed(float speed)
    {

        localSpeed = speed;
    }
    public float GetSpeed()
    {
        return localSpeed;
    }
    IEnumerator Speedvariation()
    {
        // Any SetSpeed call made during WaitingTime is overwritten when this later sets Speed.
        localSpeed = StartingSpeed;


        yield return new WaitForSeconds(WaitingTime);
        localSpeed = Speed;

    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator MovementRoutine()
    {
        // Runs at each frame end for the object's whole life. Until isStart is true, or while a
        // kill shot is active, it only refreshes isStart from the begin flag.
        while (true)
        {
            if (isStart && !Constants.KillShotActive)
            {
                if (SelectedDirection == Direction.Forward)
                {
                    // Movement scales with frame time: at speed 100 and a 0.02 s frame, the object
                    // moves 2 units.
                    transform.Translate(Vector3.forward * localSpeed * Time.deltaTime, Space.Self);
                }
                else if (SelectedDirection == Direction.Backword)
                {
                    transform.Translate(-Vector3.forward * localSpeed * Time.deltaTime, Space.Self);

                }
                else if (SelectedDirection == Direction.Up)
                {
                    transform.Translate(Vector3.up * localSpeed * Time.deltaTime, Space.Self);

                }
                else if (SelectedDirection == Direction.Down)
                {
                    transform.Translate(-Vector3.up * localSpeed * Time.deltaTime, Space.Self);

                }
                else if (SelectedDirection == Direction.Right)
                {
                    transform.Translate(Vector3.right * localSpeed * Time.deltaTime, Space.Self);

                }
                else if (SelectedDirection == Direction.Left)
                {
                    transform.Translate(-Vector3.right * localSpeed * Time.deltaTime, Space.Self);

                }
                else
                {
                    // Default falls through to the same downward move as Down.
                    transform.Translate(-Vector3.up * localSpeed * Time.deltaTime, Space.Self);
                }

            }
            else
            {
                isStart = Constants.BeginPressed;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Only swaps Forward and Backword; any other direction is left unchanged.
    /// </summary>
    public void ReverseSpeed()
    {
        if (SelectedDirection == Direction.Forward)
        {
            SelectedDirection = Direction.Backword;

        }
        else if (SelectedDirection == Direction.Backword)
        {

            SelectedDirection = Direction.Forward;
        }
    }
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("TrackPoints"))
        {
            // The trigger's name must parse as an integer index into the parent TrainZigZag
            // points, otherwise int.Parse throws.
            int val = int.Parse(collision.gameObject.name);
            Debug.Log(val);
            transform.LookAt(collision.gameObject.GetComponentInParent<TrainZigZag>().points[val].position);

        }
    }
    public enum Direction
    {
        Default,
        Forward,
        Backword,
        Up,
        Down,
        Right,
        Left

    }
}
