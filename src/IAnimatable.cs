/*
 * Contract for an animated object: a numeric state, enabling, scale, shadow, list loading and
 * reset.
 */
using UnityEngine;

public interface IAnimatable
{
    void SetState(int n);

    void SetEnabled(bool em);

    void ResetAnimation();

    void SetScale(float z, float x);

    void ExtraSetup(float x);

    void LoadList();

    void SetShadow();
}
