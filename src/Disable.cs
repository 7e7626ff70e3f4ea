using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/*! This class pops its object in with a bounce when enabled and then deactivates it again. 
 */
public class Disable : MonoBehaviour
{
    private Tweener popTween;

    private void OnEnable()
    {
        // When the object is re-enabled mid-tween, the old tween is killed and the scale reset so
        // From() starts from full size again.
        if (popTween != null)
        {
            popTween.Kill();
            transform.localScale = new Vector3(1, 1, 1);
        }
        // From() makes the object grow from zero up to its current scale with a bounce over one
        // second.
        popTween = transform.DOScale(new Vector3(0, 0, 0), 1f).From().SetEase(Ease.OutBounce).OnComplete(HideAndResetScale);
    }

    private void HideAndResetScale()
    {
        // After the pop-in ends, the object turns itself off and its scale is set back to 1.
        transform.gameObject.SetActive(false);
        transform.localScale = new Vector3(1,1,1);
    }
}
