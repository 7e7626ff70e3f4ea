/*
 * Moves a fielder with DOTween. Setting Target kills any running move tween and starts a linear
 * one that lasts distance / speed, and its completion calls the callback last stored by MoveTo, if
 * there is one.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FielderMovement : MonoBehaviour, IMoveable, IBowlerMoveable {
	private Vector3 defaultPos;
	private Vector3 target;
	public float threshold;
	public float speed;
	
	private DG.Tweening.Tweener moveTween;
	
	private callback cb;

	IEnumerator Movement(Vector3 target) {
		while (Vector3.Distance(transform.position, target) > threshold) {
			transform.position = Vector3.MoveTowards(transform.position, target, speed*Time.deltaTime);
			yield return null;
		}
	}

	public Vector3 Target
	{
		get { return target; }
		set
		{
			target = value;
			if (moveTween != null) moveTween.Kill(); // kill existing tween
			float duration = Vector3.Distance(target, transform.position) / speed;
			moveTween = transform.DOMove(target, duration).SetEase(DG.Tweening.Ease.Linear).OnComplete(CallBack);
		}
	}

	void CallBack() {
		if (cb != null) {
			cb();
		}
	}

	// Use this for initialization
	void Start () {
		defaultPos = transform.position;
	}
	
	public void MoveTo(Vector3 pos) {
		// Only x and z of pos are used; y becomes half the object's scaled height.
		Target = new Vector3(pos.x, transform.localScale.y/2, pos.z);
		cb = null;
	}
	
	/// <summary>
	/// The callback is stored and called when the move ends.
	/// </summary>
	public void MoveTo(Vector3 pos, callback b) {
		Target = new Vector3(pos.x, transform.localScale.y/2, pos.z);
		cb = b;
	}
	
	public void StopNow() {
		// Retargets to the current position with zero duration and leaves cb as it was, so a
		// stored callback still runs when this tween completes.
		Target = transform.position;
	}

	public void MoveToDefault() {
		Target = defaultPos;
	}

	public void SetSpeed(float f) {
	}

	public void ResetSpeed() {
	}
	
	public float GetSpeed() {
		return speed;
	}
}
