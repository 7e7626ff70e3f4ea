/*
 * Drives the animators of two child stump objects through an integer "setState" parameter.
 */
using UnityEngine;

public class StumpAnim : MonoBehaviour
{
    private Animator Stump1;

    private Animator Stump2;

    /// <summary>
    /// Shared by both setters and starting at 0, so a state already sent to one stump is refused
    /// for the other, and 0 is refused until another state has been set.
    /// </summary>
    private int currentState;

    private void Start()
    {
        Stump1 = base.transform.FindChild("StumpsNormal1").GetComponent<Animator>();
        Stump2 = base.transform.FindChild("StumpsNormal2").GetComponent<Animator>();
    }

    public bool setState(int st)
    {
        if (st != currentState && Stump1 != null)
        {
            Stump1.SetInteger("setState", st);
            currentState = st;
            return true;
        }
        return false;
    }

    public bool setState1(int st)
    {
        if (st != currentState && Stump2 != null)
        {
            Stump2.SetInteger("setState", st);
            currentState = st;
            return true;
        }
        return false;
    }
}
