/*
 * Each time the object is enabled, it pops in from zero scale with a bouncing ease over 0.95 s. It
 * then activates the HUD object, hides itself and restores full scale for the next pop.
 */
using DG.Tweening;
using UnityEngine;

public class PerfectGUI : MonoBehaviour
{
    private Tweener scaleTween;

    private Sequence seq;

    public GameObject hudPerfectui;

    private void OnEnable()
    {
        // An interrupted pop leaves the scale partway, and From() animates toward the current
        // scale, so the scale and position are reset before the new tween is built.
        if (scaleTween != null)
        {
            scaleTween.Kill();
            base.transform.localScale = new Vector3(1f, 1f, 1f);
            base.transform.position = new Vector3(0f, 0.1f, 0.25f);
        }
        if (seq != null)
        {
            seq.Kill();
        }
        scaleTween = base.transform.DOScale(new Vector3(0f, 0f, 0f), 0.95f).From().SetEase(Ease.OutBounce)
            .OnComplete(HandOverToHud);
    }

    private void HandOverToHud()
    {
        hudPerfectui.SetActive(true);
        base.transform.gameObject.SetActive(false);
        base.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
