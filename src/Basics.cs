using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Basics : MonoBehaviour
{
	public Transform cubeA;
	public Transform cubeB;

    void Start()
    {
        // Recycling off, safe mode on, only errors logged; runs before the tweens below are
        // created.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Tween a position Vector3 to the given value
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);

		// Use standard Get/Set method to set DOMove
		DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
    }
}
