/*
 * Each time the object is enabled, it scales up to 1.5 and back to 1 over 0.4 seconds; disabling
 * it kills that sequence.
 */
using UnityEngine;
using DG.Tweening;

public class Blink : MonoBehaviour
{
  private Sequence seq;

  void OnEnable()
  {
    seq = DOTween.Sequence();
    seq.Append(transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), .2f));
    seq.Append(transform.DOScale(new Vector3(1f, 1f, 1f), .2f));
  }

  private void OnDisable()
  {
    seq.Kill();
  }
}
