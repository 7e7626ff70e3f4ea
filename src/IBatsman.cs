/*
 * Contract for a batsman: swipe, tap and shake input, crease and running status, batting toggles
 * and input gating.
 */
using System.Collections;
using UnityEngine;

public interface IBatsman
{
    void OnSwipe();

    /// <summary>
    /// Returns an IEnumerator, so it can run as a Unity coroutine.
    /// </summary>
    IEnumerator OnTap();

    void OnShake();

    bool GetSide();

    void SetCreaseStatus(bool em);

    float GetSpeed();

    /// <summary>
    /// a defaults to the zero vector and t to 0, so callers may pass only v.
    /// </summary>
    void ToggleBatting(bool v, Vector3 a = new Vector3(), float t = 0);

    void Reset(bool r = false);

    bool GetCreaseStatus();

    float GetPositionZ();

    void SetBatXScale(float f);

    void SetShadowPosition();

    void SetAnimState(int f);

    void StopRunning();

    void AcceptInput(bool em = true, bool p = true, bool q = true);

    bool IsStriker();

    float GetScaleX();

    bool DidStartRunning();
}
