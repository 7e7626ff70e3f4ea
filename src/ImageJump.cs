/*
 * Bobs the object up and down between 31% and 32% of screen height, in 0.8 s cycles, starting
 * after a random delay and running for as long as it stays enabled.
 */
using DG.Tweening;
using UnityEngine;

public class ImageJump : MonoBehaviour
{
    private Sequence seq;

    private void OnEnable()
    {
        // The int overload of Random.Range excludes its maximum, so the first bounce starts after
        // either 0 or 1 second.
        Invoke("DoThis", Random.Range(0, 2));
    }

    private void DoThis()
    {
        seq = DOTween.Sequence();
        seq.Append(transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
        seq.Append(transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        // DoThis and BounceAgain start each other, so the 0.8 s bounce repeats until the object is
        // disabled.
        seq.OnComplete(BounceAgain);
    }

    private void BounceAgain()
    {
        seq = DOTween.Sequence();
        seq.Append(transform.DOMoveY(Screen.height * 0.32f, 0.4f).SetEase(Ease.Linear));
        seq.Append(transform.DOMoveY(Screen.height * 0.31f, 0.4f).SetEase(Ease.Linear));
        seq.OnComplete(DoThis);
    }

    private void OnDisable()
    {
        // Cancels a DoThis still waiting on its delay and kills the running sequence, so the
        // bounce loop stops once the object is disabled.
        CancelInvoke();
        if (seq != null)
        {
            seq.Kill();
        }
    }
}
