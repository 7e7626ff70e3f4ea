/*
 * Same tween pattern as BowlerMovement, but with separate move and rotation tweens, each with its
 * own callback and the inspector ease. Setting Target or Rotation kills the matching tween and
 * clears its callback; overloads taking a callback set it afterwards. Unlike BowlerMovement,
 * MoveTo keeps the given y.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine;

public class CameraMovement : MonoBehaviour, IMoveable, IBowlerMoveable, ICameraMoveable {
	private Vector3 defaultPos;
	private Vector3 target;
	private Vector3 rotation;
	public float threshold;
	public float speed;
	public float rotSpeed;
	private callback cb1, cb2;
	private Tweener moveTween, rotateTween;

	public Ease easingFunc;

	public void SetRotSpeed(float f){
		this.rotSpeed = f;
	}

	public Vector3 Rotation {
		get {
			return this.rotation;
		}
		set {
			rotation = value;
			cb2 = null;
			if (rotateTween != null) {
				rotateTween.Kill (false);
			}

			// The duration is the distance between Euler triples divided by rotSpeed. Example:
			// (0,0,0) to (30,40,0) at rotSpeed 10 gives 5.
			float time = Vector3.Distance(rotation, transform.eulerAngles) / rotSpeed;

			rotateTween = transform.DORotate (rotation, time).SetEase(easingFunc).OnComplete (CallBack2);
		}
	}

	void CallBack2 () 
	{
		if (cb2 != null) {
			cb2 ();
		}
	}
	void CallBack () 
	{
		if (cb1 != null) {
			cb1 ();
		}
	}

	public Vector3 Target {
		get {
			return this.target;
		}
		set {
			target = value;
			cb1 = null;
			if (moveTween != null) {
				moveTween.Kill (false);
			}

			float time = Vector3.Distance(target, transform.position) / speed;

			moveTween = transform.DOMove (target, time).SetEase(easingFunc).OnComplete (CallBack);
		}
	}

	public void RotateTo(Vector3 n, callback b){
		Rotation = n;
		cb2 = b;
	}

	public void RotateTo(Vector3 n){
		Rotation = n;
	}

	// Use this for initialization
	void Start () {
		defaultPos = transform.position;
	}
	
	public void MoveTo (Vector3 pos) {
		Target = pos;
	}

	public void MoveTo(Vector3 pos, callback b) {
		Target = pos;
		cb1 = b;
	}


	/// <summary>
	/// Kill(false) stops the tweens without completing them, so neither OnComplete callback runs.
	/// </summary>
	public void StopNow () {
		moveTween.Kill (false);
		rotateTween.Kill (false);
	}

	public void MoveToDefault(){
		Target = defaultPos;
	}

	public void SetSpeed(float f){
		speed = f;
	}
	public void ResetSpeed () {

	}
	public float GetSpeed() 
	{
		return speed;
	}
}
