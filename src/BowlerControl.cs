/*
 * Moves the bowler through a delivery. StartBowling, in GAME_PLAY only, resets the pose; after the
 * HUD's extra time, StartRunning runs to throwPosition, and on arrival ThrowBall asks
 * LevelGenerator to throw and arms a 5-second force-bowl timer. If Update finds the timer expired
 * during play, DoForceBowling calls a wide, walks back and later routes through Bowl.wicketHit.
 * Every positioning method disarms the timer first.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BowlerControl : MonoBehaviour, IStumper, IBowler
{
	private IAnimatable animationControl;
	private IBowlerMoveable movementControl;

	public Vector3 throwPosition;
	public Vector3 finalPosition;
	public Vector3 initialPosition;
	public Vector3 stumpPos;
	public Vector3 actualStumpPos;
	public Vector3 runUpPos;
    public float animationTime;

	private IHUDControl hudControl;

	public Bowl BowlScript;
	public HUDControl HudScript;

	public GameObject WideMeshText;

	public GameObject Score;
	public Text ScoreText;

	private bool ForceBowl;
	private float ForceBowlTime;

	void Awake ()
	{
		animationControl = GetComponent<IAnimatable> ();
		movementControl = GetComponent<IBowlerMoveable> ();
		transform.position = initialPosition;

		hudControl = GameObject.FindGameObjectWithTag("HudObject").GetComponent<IHUDControl>();
	}

	void Reset(){
	}

	/// <summary>
	/// The deadline is checked only while the state is GAME_PLAY, so once play resumes past the
	/// deadline it fires on the next frame.
	/// </summary>
	void Update() {
		if (ForceBowl) {
			if (GST.instance.CurrentState == GST.GAME_PLAY) {
				if (Time.time > ForceBowlTime) {
					DoForceBowling ();
				}
			}
		}
	}

	public void StartBowling ()
	{
		if (GST.instance.CurrentState != GST.GAME_PLAY) {
			return;
		}

		animationControl.SetScale (1,1);
		animationControl.SetState (6);
		movementControl.MoveTo (initialPosition);
		hudControl.ShowUPText();
		hudControl.TogglePanel (false);
		ForceBowl = false;
		Invoke ("StartRunning", hudControl.ExtraTime());
	}

	private void StartRunning(){
		ForceBowl = false;
		animationControl.SetState (1);
		TutorialControl.instance.BowlerStartedRunning ();
		movementControl.MoveTo (throwPosition, ThrowBall);

		if (GST.instance.ShouldSpawnPowerUp ()) {
			GST.instance.SetPowerShot (true);
			hudControl.ToggleSixButton (true);
			TutorialControl.instance.ShowPowerShot ();
		}

		hudControl.TogglePanel (true);
	}

	void ThrowBall ()
	{
		animationControl.SetState (2);
		movementControl.MoveTo (finalPosition);
		LevelGenerator.instance.ThrowBall ();
		ForceBowl = true;
		ForceBowlTime = Time.time + 5;
	}
	public void StandNextToWicket(Vector3 pos){
		ForceBowl = false;
		animationControl.SetState (3);



		// The bowler goes to the side opposite pos. Example: pos.x=2 gives sign -1 and target x =
		// -stumpPos.x, and StandIdle then flips the x scale to -1 * sign.
		int sign = 1;

		if (pos.x > 0) {
			sign = -1;
		}

		movementControl.MoveTo (new Vector3 (stumpPos.x * sign, 0, stumpPos.z), delegate() { StandIdle(sign);}  );
	}

	public void GoBackToRunUp(){
		ForceBowl = false;
		animationControl.SetScale (1, 1);
		animationControl.SetState (6);
		movementControl.MoveTo (runUpPos);
	}

	public void Celebration(){
		if (!LevelGenerator.instance.gameWon) {
			animationControl.SetState (8);
		}
	}

	void StandIdle (int sign)
	{
		animationControl.SetState (4);
		animationControl.SetScale (1,-1 * sign);
	}

	public void Stump(bool em){
		ForceBowl = false;
		if (!em) {
			
			int sign = 1;

			// actualStumpPos is mirrored onto whichever side the bowler is currently on.
			if (transform.position.x < 0) {
				sign = -1;
			}
			movementControl.MoveTo (new Vector3 (actualStumpPos.x * sign, 0, actualStumpPos.z), delegate() {
				animationControl.SetState (5);
			} );
		}
	}

	public float GetAnimationTime(){
		return animationTime;
	}

	public void DoForceBowling(){
		ForceBowl = false;
		WideMeshText.SetActive (true);
		LevelGenerator.instance.WideBall ();
		GoBackToRunUp ();
		// 1.5 later, ForceFunction settles the delivery through wicketHit, then cancels all of
		// this component's pending invokes.
		Invoke ("ForceFunction", 1.5f);
	}

	public void ForceFunction(){
		BowlScript.wicketHit (transform.position);
		CancelInvoke ();
	}
}
