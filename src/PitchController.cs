using UnityEngine;
using DG.Tweening;

public class PitchController : MonoBehaviour {
    public string ballName;
    GameObject ball;
	// Use this for initialization
	void Start () {
        // The ball is looked up by name once. A ball created later under that name is not found.
        ball = GameObject.Find(ballName);
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            // Every left click resets the ball to z -3 and sends it to z 6, both at height 1.
            BallControl ballControl = ball.GetComponent<BallControl>();
            ballControl.setPos(new Vector3(0, 1, -3));
            ballControl.MoveToPos( new Vector3(0, 1, 6), 1, 30, 2, 2);
        }
		
	}
}
