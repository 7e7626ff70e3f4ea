/*
 * Holds one TeamID on a GameObject, set and read through two methods.
 */
using UnityEngine;


public class TeamIDScript : MonoBehaviour {

    public TeamID teamid;

    public void SetTeamId(TeamID id)
    {
        teamid = id;
    }

    public TeamID GetTeamId()
    {
        return teamid;
    }
}
