/*
 * Contract for the wicket keeper: keeping, standing by the wicket and celebrating.
 */
using UnityEngine;

public interface IWicketKeeper
{
    void GoBackToKeeping();

    void StandNextToWicket(Vector3 pos);

    void SetInitialPosition(float x);

    void Celebration();
}
