/*
 * Makes the object hop while enabled: after a 2-second pause it rises to 9% of screen height and
 * bounces down to 7%, looping every 2.8 seconds until disabled.
 */
using UnityEngine;
using DG.Tweening;

public class Jump : MonoBehaviour {

    private DG.Tweening.Sequence seq;

    void OnEnable()
    {
        seq = DG.Tweening.DOTween.Sequence();
        seq.Append(transform.DOMoveY(Screen.height*0.09f, 0.3f));
        seq.Append(transform.DOMoveY(Screen.height*0.07f, 0.5f).SetEase(DG.Tweening.Ease.OutBounce));
        seq.PrependInterval(2);
        seq.SetLoops(-1);
    }

    void OnDisable()
    {
        seq.Kill();
    }
}
