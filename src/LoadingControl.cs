/*
 * Loading overlay that hides itself 30 seconds after each enable, or sooner through
 * DisableInSomeTime, which shows a message and hides the overlay after the given delay.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LoadingControl : MonoBehaviour {

    private Sequence seq;
    public Text messageText;

	void OnEnable () {
        if(seq != null)
            seq.Kill();
        seq = DOTween.Sequence();
        seq.AppendInterval(30).OnComplete(() => this.gameObject.SetActive(false));
    }

    public void ConnectIt()
    {
        messageText.text = "CONNECTING..";
    }
   
    public void DisableInSomeTime(string msg, float time)
    {
        messageText.text = msg;
        Invoke("DisableAfterSomeTime", time);
    }

    void DisableAfterSomeTime()
    {
        // Clears any other pending Invoke on this component before hiding.
        CancelInvoke();
        this.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        if(seq != null)
            seq.Kill();
    }
}
