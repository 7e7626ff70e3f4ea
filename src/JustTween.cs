/*
 * Pops the object in on each enable, growing from half to full scale with a bounce over 0.45
 * seconds.
 */
using UnityEngine;
using DG.Tweening;

public class JustTween : MonoBehaviour {

	private Sequence seq;

	void OnEnable()
	{
		if(seq != null)
			seq.Kill();
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		seq = DOTween.Sequence();
		seq.Append(transform.DOScale(new Vector3(1, 1, 1), 0.45f).SetEase(Ease.OutBounce));
	}
}
