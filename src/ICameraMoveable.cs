/*
 * Adds rotation to movement; MoveTo with a callback appears in both bases, and one method covers
 * both.
 */
using UnityEngine;

public interface ICameraMoveable : IMoveable, IBowlerMoveable
{
    void RotateTo(Vector3 n, callback b);

    void SetRotSpeed(float f);

    void RotateTo(Vector3 n);
}
