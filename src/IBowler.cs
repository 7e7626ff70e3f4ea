/*
 * Contract for the bowler: bowling, returning to the run-up, celebrating and standing by the
 * wicket.
 */
using UnityEngine;

public interface IBowler
{
    void StartBowling();

    void GoBackToRunUp();

    void Celebration();

    void StandNextToWicket(Vector3 pos);
}
