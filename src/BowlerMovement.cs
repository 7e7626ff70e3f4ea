/*
 * Moves the object linearly at constant speed with DOTween. Setting Target kills the running
 * tween, clears the callback and starts a DOMove lasting distance divided by speed. MoveTo fixes y
 * at half the local scale and attaches its callback after the setter, because the setter clears
 * it.
 */
using UnityEngine;
using DG.Tweening;

public class BowlerMovement : MonoBehaviour, IMoveable, IBowlerMoveable {


	private Vector3 defaultPos;
	private Vector3 target;
	public float threshold;
	public float speed;

	private callback cb;

	private Tweener moveTween;

	void CallBack () 
	{
		if (cb != null) {
			cb ();
		}
	}

	public Vector3 Target {
		get {
			return this.target;
		}
		set {
			target = value;
			cb = null;
			if (moveTween != null) {
				moveTween.Kill (false);
			}

			// Example: 6 units at speed 3 gives a 2-unit duration.
			float time = Vector3.Distance(target, transform.position) / speed;

			moveTween = transform.DOMove (target, time).SetEase(Ease.Linear).OnComplete (CallBack);
		}
	}

	// Use this for initialization
	void Start () 
	{
		defaultPos = transform.position;
	}

	public void MoveTo (Vector3 pos) {
		Target = new Vector3(pos.x, transform.localScale.y/2, pos.z);
		cb = null;
	}

	public void MoveTo(Vector3 pos, callback b) {
		Target = new Vector3(pos.x, transform.localScale.y/2, pos.z);
		cb = b;
	}

	public void StopNow () 
	{
		// Retargeting the current position replaces the running tween with a zero-length one.
		Target = transform.position;
	}

	public void MoveToDefault()
	{
		Target = defaultPos;
	}

	public void SetSpeed(float f)
	{
	}

	public void ResetSpeed () 
	{
	}

	public float GetSpeed() 
	{
		return this.speed;
	}
}
