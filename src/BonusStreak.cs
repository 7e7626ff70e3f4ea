/*
 * On disable, it restores unit scale, starts a 0.1-second fade of the Text alpha back to 1 and
 * kills the sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BonusStreak : MonoBehaviour
{
  public Text streak;
  private Sequence seq;

  private void OnDisable()
  {
    transform.localScale = new Vector3(1, 1, 1);
    GetComponent<Text>().DOFade(1, 0.1f);
    seq.Kill();
  }
}
