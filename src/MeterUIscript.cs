/*
 * Drives a vertical progress bar for a sixes objective. Awake registers the single instance and
 * hides the meter, and MeterON and MeterOFF show or hide it. Each ChangeCount call rescales the
 * bar to the current ratio and pops the six icon. Once the ratio reaches 1, the icon keeps pulsing
 * until ResetChange empties the bar.
 */
using DG.Tweening;
using UnityEngine;

public class MeterUIscript : MonoBehaviour
{
    public GameObject ChangeUI;

    public GameObject SixIconUI;

    private Sequence seq;

    private Sequence seq2;

    private float changeData;

    private bool istweening = true;

    public static MeterUIscript instance { get; private set; }

    private void Awake()
    {
        instance = this;
        gameObject.SetActive(false);
    }

    public void MeterON()
    {
        gameObject.SetActive(true);
    }

    public void MeterOFF()
    {
        ResetChange();
        gameObject.SetActive(false);
    }

    public void ChangeCount()
    {
        // Skips the update once the bar is at full height, so a filled meter is not animated
        // again.
        if (!(ChangeUI.transform.localScale.y < 1f))
        {
            return;
        }
        if (seq != null)
        {
            seq.Kill();
        }
        // The ratio is perfect runs divided by the stored target. For example, 3 runs against a
        // target of 6 gives 0.5, and the bar scales to half height.
        float fillRatio = (float)GST.instance.GetTotalPerfectRuns() / PlayerPrefs.GetInt("ObjectiveRewad_Sixes", 0);
        seq = DOTween.Sequence();
        seq.Append(ChangeUI.transform.DOScale(new Vector3(1f, fillRatio, 1f), 0.2f).SetEase(Ease.OutBounce));
        seq.Append(SixIconUI.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).SetEase(Ease.OutBounce));
        seq.Append(SixIconUI.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutBounce));
        changeData = fillRatio;
        // istweening stops the endless pulse from being started a second time; ResetChange sets it
        // back to true.
        if (changeData >= 1f && istweening)
        {
            istweening = false;
            TweenSixUI();
        }
    }

    private void TweenSixUI()
    {
        if (seq2 != null)
        {
            seq2.Kill();
        }
        seq2 = DOTween.Sequence();
        seq2.Append(SixIconUI.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).SetEase(Ease.OutBounce));
        seq2.Append(SixIconUI.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.OutBounce));
        // A loop count of -1 repeats the pop forever, until ResetChange kills it.
        seq2.SetLoops(-1);
    }

    public void ResetChange()
    {
        if (seq2 != null || seq != null)
        {
            istweening = true;
            seq2.Kill();
            seq.Kill();
        }
        changeData = 0f;
        ChangeUI.transform.localScale = new Vector3(1f, 0f, 1f);
    }
}
