/*
 * Redeclares IMoveable's MoveTo with a callback; one public implementation satisfies both.
 */
using UnityEngine;

public interface IBowlerMoveable : IMoveable
{
    void MoveTo(Vector3 pos, callback b);
}
