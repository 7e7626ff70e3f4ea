using UnityEngine;
using DG.Tweening;


/*! This class is a Helper class called by CoinSpawner class to spawn a Coin.
 * This class generates the animation in the game at the start.
 */
public class CoolSpawner : MonoBehaviour {

    private Vector3 scaleTo = new Vector3(1, 1, 1);
    public float scaleDuration = 0.7f;
    public float moveYBy = 0.2f;
    public float floatingDuration = 0.5f;
    public float rotateDuration = 4;
   
    private void Start()
    {
        // The prefab's own scale becomes the target, and the object grows to it from zero.
        scaleTo = transform.localScale;
        transform.localScale = new Vector3(0, 0, 0);
        StartAnimation();
    }
	
    private void StartAnimation()
    {
        // Only this one tween ignores Time.timeScale; the global default is restored right after
        // it is created.
        DOTween.defaultTimeScaleIndependent = true;
        transform.DOScale(scaleTo, scaleDuration).SetEase(Ease.OutElastic).OnComplete(onSpawned);
        DOTween.defaultTimeScaleIndependent = false;
        
    }

    /*! This method removes the coin: at once, or after it floats up and shrinks away.
    \param now if true the coin is destroyed at once.
    */
    public void KillThis(bool now)
    {
        if (now)
        {
            onKilled();
            return;
        }
        Sequence s = DOTween.Sequence();
        s.Append(transform.DOMoveY(transform.position.y + moveYBy, floatingDuration));
        s.Join(transform.DOScale(new Vector3(0, 0, 0), floatingDuration));
        s.OnComplete(onKilled);
    }

    /*! This method destroys the coin object.
    */
    private void onKilled()
    {
        Destroy(gameObject);
    }

    /*! This method is called when the spawn animation of the coin is complete.
    */
    private void onSpawned()
    {
    }

    private void Update()
    {
        
    }
}
