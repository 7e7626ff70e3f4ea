using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HUDperfectScript : MonoBehaviour
{
    private Sequence seq;

    private Vector3 FinalPos;

    private Vector3 ScreenPos;

    private Vector3 ScreenPos1;

    public Transform perfectTextMesh;

    /// <summary>
    /// Shown by PerfectGUI when its pop ends: the text flies to the six meter, fading, and ReachedMeter
    /// then raises the meter.
    /// </summary>
    private void OnEnable()
    {
        FinalPos = MeterUIscript.instance.SixIconUI.transform.position;
        seq.Kill();
        seq = DOTween.Sequence();
        seq.Append(transform.DOMove(FinalPos, 0.5f));
        seq.Join(transform.GetComponent<Text>().DOFade(0f, 0.5f));
        seq.OnComplete(ReachedMeter);
    }

    /// <summary>
    /// Raises the meter first, then hides this text and sets it to a quarter of the width and 60%
    /// of the height, e.g. (270, 1152) on 1080x1920.
    /// </summary>
    private void ReachedMeter()
    {
        MeterUIscript.instance.ChangeCount();

        gameObject.SetActive(false);
        transform.position = new Vector3(Screen.width * 0.25f, Screen.height * 0.6f, 0);
        
        transform.GetComponent<Text>().DOFade(1f, 0.2f);
    }

}
