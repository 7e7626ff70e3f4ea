/*
 * Moves the batsman with linear DOTween tweens. Setting Target kills any running tween and starts
 * one lasting distance over the current speed, so a speed change takes effect only on the next
 * target. MoveTo pins y to 0.12 and may attach a callback that OnMoveComplete calls once and
 * clears. speed is static, so SetSpeed and ResetSpeed on one instance change it for all.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BatsmanMovement : MonoBehaviour, IMoveable
{
  private static float speed = 2;
  private Vector3 defaultPos;

  private Vector3 target;

  public float threshold;
  public float maxSpeed;
  private float baseSpeed;
  public float boostInc = 0.3f;

  private Tweener moveTween;
  private callback moveCallback;
  
  public Vector3 Target
  {
    get
    {
      return target;
    }
    set
    {
      target = value;
      if (moveTween != null)
        moveTween.Kill();
      // Duration comes from distance and speed: 6 units at speed 2 take 3 seconds.
      float moveTime = Vector3.Distance(target, transform.position) / speed;
      moveTween = transform.DOMove(target, moveTime).SetEase(Ease.Linear).OnComplete(() => OnMoveComplete());
    }
  }

  private void Start()
  {
    defaultPos = transform.position;
    // Captures the static speed at Start as the value ResetSpeed returns to.
    baseSpeed = speed;
    moveCallback = null;
  }

  private IEnumerator Movement(Vector3 target)
  {
    while (Vector3.Distance(transform.position, target) > threshold)
    {
      transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
      yield return null;
    }
  }

  public void MoveTo(Vector3 pos)
  {
    Target = new Vector3(pos.x, .12f, pos.z);
    moveCallback = null;
  }

  public void MoveTo(Vector3 pos, callback b)
  {
    // The callback is stored after the tween starts, but it is only read on completion, so it is
    // the one that runs.
    Target = new Vector3(pos.x, .12f, pos.z);
    moveCallback = b;
  }

  public void StopNow()
  {
    // Sets target to the current spot, then kills that tween as well, so no completion or callback
    // fires.
    Target = transform.position;
    if (moveTween != null)
      moveTween.Kill();
    moveCallback = null;
  }

  public void MoveToDefault()
  {
    // The tween starts before the speed reset, so this move still uses the previous speed.
    Target = defaultPos;
    moveCallback = null;
    ResetSpeed();
  }

  public void SetDefault(Vector3 pos)
  {
    defaultPos = pos;
  }

  public void ResetSpeed()
  {
    speed = baseSpeed;
  }

  public void SetSpeed(float sp)
  {
    // The new speed is capped at maxSpeed.
    if (sp < maxSpeed)
      speed = sp;
    else
      speed = maxSpeed;
  }

  public float GetSpeed() {
    return speed;
  }

  void OnMoveComplete() {
    if (this.moveCallback != null) {
      moveCallback();
      moveCallback = null;
    }
  }
}
