/*
 * Contract for a fielder. It picks a random point nearby, chases the ball or stops, gives a return
 * time to a point, and sets its radius or position.
 */
using UnityEngine;

public interface IFielder
{
    Vector3 getRandomPointAround(bool f = false, bool q = false);

    void ChaseBall(Vector3 p, float time, bool reallyChase);

    float GetReturnTime(Vector3 p);

    void SetRadius(float f);

    void MakeStar();

    void StopChasing();

    void SetPosition(Vector3 p);
}
