/*
 * Contract for a camera that follows, zooms and reports its position. StartZooming's callback is
 * optional, but StartZoomingToScore requires one.
 */
using UnityEngine;

public interface ICamera
{
    void StartFollowing();

    void DontFollow();

    void StartZooming(callback b = null);

    Vector3 GetPosition();

    bool IsAtInitialPos();

    void StartZoomingToPitch();

    void StartZoomingToScore(callback b);

    void TempZooming();
}
