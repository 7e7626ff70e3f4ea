using DG.Tweening;

using UnityEngine;
using DG.Tweening.Core.Easing;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start()
    {
        var s = DOTween.Sequence();

        // Move the target up, rotate it at the same time, then scale it
        s.Append(target.DOMoveY(2, 1));

        s.Join(target.DORotate(new Vector3(0, 135f, 0), 1));

        s.Append(target.DOScaleY(0.2f, 1));

		// Insert a relative horizontal move at the start of the sequence
		s.Insert(0, target.DOMoveX(4, 4).SetRelative());

 		// Plays four times; each pass lasts 4 s, set by the inserted 4-second X move.
 		s.SetLoops(4);
    }
}
