/*
 * Pulses up to three buttons in turn, forever, while the object is enabled. Two seconds after
 * enabling, it builds one looping tween sequence from the buttons active at that moment; buttons
 * activated later join only on the next enable.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class StripButton : MonoBehaviour
{
    public GameObject button1;

    public GameObject button2;

    public GameObject button3;

    public float del = 0.3f;

    private Sequence seq;

    private void OnEnable()
    {
        if (seq != null)
        {
            seq.Kill(false);
        }
        StartCoroutine(PulseButtons());
    }

    private IEnumerator PulseButtons()
    {
        // Each active button waits 0.1 s, grows to 1.1 in 0.2 s, holds for del, then shrinks to
        // 0.9 in 0.3 s; with all three active and del at 0.3, one loop takes 0.3 + 3 × 0.9 = 3 s.
        yield return new WaitForSeconds(2f);
        seq = DOTween.Sequence();
        seq.AppendInterval(del);
        if (button1.activeInHierarchy)
        {
            seq.AppendInterval(0.1f);
            seq.Append(button1.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutElastic));
            seq.AppendInterval(del);
            seq.Append(button1.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).SetEase(Ease.Linear));
        }
        if (button2.activeInHierarchy)
        {
            seq.AppendInterval(0.1f);
            seq.Append(button2.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutElastic));
            seq.AppendInterval(del);
            seq.Append(button2.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).SetEase(Ease.Linear));
        }
        if (button3.activeInHierarchy)
        {
            seq.AppendInterval(0.1f);
            seq.Append(button3.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).SetEase(Ease.OutElastic));
            seq.AppendInterval(del);
            seq.Append(button3.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).SetEase(Ease.Linear));
        }
        seq.SetLoops(-1);
    }

    private void OnDisable()
    {
        seq.Kill(false);
        // Stopping the coroutines keeps a disable during the 2 s wait from building a sequence
        // afterwards.
        StopAllCoroutines();
    }
}
