/*
 * Contract for movement: move to a point, with or without a callback, stop, and change speed.
 */
using UnityEngine;

public interface IMoveable
{
    void MoveTo(Vector3 pos);

    void MoveTo(Vector3 pos, callback b);

    void StopNow();

    void MoveToDefault();

    void SetSpeed(float f);

    void ResetSpeed();

    float GetSpeed();
}
