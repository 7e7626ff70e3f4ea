/*
 * Moves the keeper with a linear DOTween: setting Target kills any running tween, clears the
 * callback and starts a new one lasting distance over speed, so 6 units at speed 3 take 2 seconds.
 */
using UnityEngine;
using DG.Tweening;
public class WicketKeeperMovement : MonoBehaviour, IMoveable, IBowlerMoveable {

	private Vector3 defaultPos;

	public Vector3 Target {
		get{ return target; }
		set {
			target = value;
			cb = null;
			if(moveTween != null) {
				moveTween.Kill();
			}
			float d = Vector3.Distance(target, transform.position);
			float time = ( d / speed);
			moveTween = transform.DOMove( target, time ).SetEase( Ease.Linear ).OnComplete( CallBack );
		}
	}

	Tweener moveTween;

	private Vector3 target;
	public float threshold;
	public float speed;
	// Use this for initialization
	void Start () {

		defaultPos = transform.position;
	}
	

	callback cb;

	void CallBack()
	{
		if( cb != null )
			cb();
	}

	public void MoveTo(Vector3 pos) {

		Target = new Vector3(pos.x, transform.localScale.y / 2, pos.z);
        
		cb = null;


	}

	public void MoveTo(Vector3 pos, callback b) {

        // Y is pinned to half the local Y scale; cb is set after Target because the setter clears
        // it.
        Target = new Vector3(pos.x, transform.localScale.y / 2, pos.z);
       
		cb = b;
        
	}

	public void StopNow() {

		Target = transform.position;
	}

	public void MoveToDefault() {

		Target = defaultPos;

	}

    public void SetSpeed (float f)
    {
        
    }

    public void ResetSpeed()
    {
        
    }

    public float GetSpeed()
    {
        return speed;
    }
}
