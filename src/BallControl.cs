/*
 * Drives a ball with two cooperating mechanisms: DOTween moves the Rigidbody linearly in X and Z,
 * while gravity acts on a vertical velocity that this class sets. MoveToPos starts the tweens and
 * a launch. Each contact with the object named Ground runs bounceBall, which uses up a bounce and
 * either relaunches the ball or lets it roll, and OnCollisionStay then zeroes the velocity of a
 * rolling ball. status is the state shared by these steps, and ShowBall toggles the trail, shadow
 * and mesh through a delayed coroutine.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;

public class BallControl : MonoBehaviour
{
    private Vector3 currentTarget;

    private float vX, vY, vZ;

    private int bouncesLeft;

    private float timeLeft;

    private string status = "rolling";

    private float minVelThreshold = 0.01f;

    private float minDistanceX, minDistanceZ;

    private Rigidbody ballBody;

    private Sequence tweenControl;

    private bool directHit = false;

    private Coroutine toggleTrail;
    // Use this for initialization
    void Start()
    {
        ballBody = GetComponent<Rigidbody>();
        directHit = false;
    }

    public void ShowBall(bool em)
    {

        // Stopping the pending toggle makes the latest ShowBall call win.
        if (toggleTrail != null) StopCoroutine(toggleTrail);

        float time = 0.1f;
        if (!em) time = 0;

        toggleTrail = StartCoroutine(ToggleTrail(em, time));
    }

    public string getStatus()
    {
        return "idle";
    }


    System.Collections.IEnumerator ToggleTrail(bool em, float t)
    {
        yield return new WaitForSeconds(t);

        GetComponent<TrailRenderer>().enabled = em;
        transform.Find("Ball Shadow").gameObject.SetActive(em);
        GetComponent<MeshRenderer>().enabled = em;
    }

    public Vector3 getPos()
    {
        return transform.position;
    }

    public Vector3 getGroundPos()
    {
        return new Vector3(ballBody.position.x, 0, ballBody.position.z);
    }


    public void setPos(Vector3 toPos)
    {
        if (tweenControl != null)
        {
            // Killing the tween stops it from moving the body away from the new position.
            tweenControl.Kill(false);
        }

        ballBody.position = toPos;

        ballBody.velocity = Vector3.zero;
    }

    public void SetDirectHit(bool em)
    {
        directHit = em;
    }

    public bool IsDirectHit()
    {
        return directHit;
    }

    public void MoveToPos(Vector3 toPos, float time, float minBouncePercent = 50, int minBounces = 1, int maxBounces = 1)
    {
        // Random.Range with ints excludes the maximum unless both bounds are equal, so the
        // defaults give exactly one bounce.
        bouncesLeft = UnityEngine.Random.Range(minBounces, maxBounces);
        Vector3 vFinalPos = toPos - ballBody.position;

        vX = vFinalPos.x / time;
        vZ = vFinalPos.z / time;



        float timeToMinBounce = time * minBouncePercent / 100;
        minDistanceX = vFinalPos.x * minBouncePercent / 100;
        minDistanceZ = vFinalPos.z * minBouncePercent / 100;
        // Solves dy = vY*t + 0.5*g*t*t for vY, so the first landing comes at minBouncePercent of
        // the time. Example: time 2, percent 50, dy 0 and g -9.81 give t 1 and vY 4.905.
        vY = (vFinalPos.y - 0.5f * Physics.gravity.y * timeToMinBounce * timeToMinBounce) / timeToMinBounce;

        currentTarget = toPos;

        if (tweenControl != null)
        {
            tweenControl.Kill(false);

        }

        ballBody.velocity = new Vector3(0, vY, 0);

        tweenControl = DOTween.Sequence();
        tweenControl.Join(ballBody.DOMoveX(toPos.x, time, false).SetEase(Ease.Linear));
        tweenControl.Join(ballBody.DOMoveZ(toPos.z, time, false).SetEase(Ease.Linear));

        status = "flying";

        // A launch of 1 or less is treated as a roll.
        if (vY <= 1)
        {
            status = "rolling";
        }

    }

    private void bounceBall()
    {

        //bounce completed
        bouncesLeft--;

        if (bouncesLeft > 0)
        {
            if (Mathf.Abs(vX) > minVelThreshold || Mathf.Abs(vZ) > minVelThreshold)
            {
                Vector3 vFinalPos = currentTarget - ballBody.position;
                // Keeps whichever of the remaining distance and the first-arc distance is shorter,
                // with its sign, so the next arc does not overshoot.
                float distanceX = Mathf.Abs(vFinalPos.x) < Mathf.Abs(minDistanceX) ? vFinalPos.x : minDistanceX;
                float distanceZ = Mathf.Abs(vFinalPos.z) < Mathf.Abs(minDistanceZ) ? vFinalPos.z : minDistanceZ;


                float minTime = 0.1f;

                if (Mathf.Abs(vZ) < minVelThreshold)
                {
                    // Half the time needed to cover that distance at the planned speed. Example:
                    // vX 2 and distanceX 1 give 0.25 s; a zero or negative result falls back to
                    // 0.1 s.
                    minTime = (distanceX / vX) / 2;

                }
                else
                {
                    minTime = (distanceZ / vZ) / 2;
                }

                if (minTime <= 0) minTime = 0.1f;

                vY = (vFinalPos.y - 0.5f * Physics.gravity.y * minTime * minTime) / minTime;
                // The absolute value makes the relaunch always go up.
                vY = Mathf.Abs(vY);

                ballBody.velocity = new Vector3(0, vY, 0);
                status = (status == "idle") ? "idle" : "flying";
            }
            else
            {
                status = (status == "idle") ? "idle" : "rolling";
            }
        }
        else
        {
            status = (status == "idle") ? "idle" : "rolling";
        }

    }

    void Update()
    {
        // A ball more than 13 units out on X or Z snaps to its target.
        if (Mathf.Abs(transform.position.x) > 13 || Mathf.Abs(transform.position.z) > 13)
        {
            transform.position = currentTarget;
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Ground")
        {
            bounceBall();
        }
    }

    public void OnCollisionStay(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.name == "Ground")
        {
            if (status == "rolling")
            {
                ballBody.velocity = new Vector3(0, 0, 0);
            }
            else if (status == "idle")
            {
                ballBody.velocity = Vector3.zero;
            }
        }

    }
}
