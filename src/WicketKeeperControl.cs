/*
 * Moves and animates the wicket keeper through the animation and movement components on the same
 * object: returning to the crouch spot, standing beside a wicket, stumping and celebrating.
 * Animation states are set by number, and follow-up states run from movement callbacks on arrival.
 */
using UnityEngine;

public class WicketKeeperControl : MonoBehaviour, IStumper, IWicketKeeper {

	private IAnimatable animationControl;
	private IBowlerMoveable movementControl;
	public Vector3 initialPosition;
	public Vector3 stumpPos;
    public Vector3 actualStumpPos;
	private Vector3 defPos;
	public float animationTime;
	// Use this for initialization
	private IBatsman b1;
	private IBatsman b2;
	void Start () {
		animationControl = GetComponent<IAnimatable>();
		movementControl = GetComponent<IBowlerMoveable>();
		b1 = GameObject.FindGameObjectWithTag( "Batsman1" ).GetComponent<IBatsman>();
		b2 = GameObject.FindGameObjectWithTag( "Batsman2" ).GetComponent<IBatsman>();
		defPos = initialPosition;
	}
	
	public void GoBackToKeeping()
	{
		SetInitialPosition(1);
		animationControl.SetState(2);
		movementControl.MoveTo(initialPosition,new callback(StartSitting));
	
	}

	/// <summary>
	/// Mirrors the stored default X by the striker's scale: a default X of 2 with striker scale -1
	/// gives -2.
	/// </summary>
	public void SetInitialPosition(float x)
	{
		float xScale = 1;
		if(b1.IsStriker()) {

			xScale = b1.GetScaleX();
		}
		else {
			xScale = b2.GetScaleX();
		}

		initialPosition = new Vector3(xScale * defPos.x , defPos.y, defPos.z);
	}

	private void StartSitting()
	{
		animationControl.SetState(5);
	
	}

	public void StandNextToWicket(Vector3 pos)
	{
		animationControl.SetState(2);
		int sign=1;
		// The keeper goes to the side opposite pos: pos.x of 3 gives stumpPos.x times -1, and on
		// arrival scale X becomes 1.
		if (pos.x > 0) {
			sign = -1;
		}
		movementControl.MoveTo(new Vector3 (stumpPos.x*sign, 0, stumpPos.z),new callback(()=>{
			Standing(sign);
			return;
		}));
	}

	private void Standing(int sign)
	{
		animationControl.SetState(3);
		animationControl.SetScale(1,-1*sign);
	
	}

	public void Celebration()
	{
		if( !LevelGenerator.instance.gameWon ) {
            animationControl.SetState(8);

		}
	}

    public void Stump(bool em)
    {
        // Only on a non-direct hit does the keeper walk to actualStumpPos on its current side and
        // play state 4; a direct hit leaves it in place.
        if (!em)
        {
            int xScale = 1;
            if (transform.position.x < 0)
            {
                xScale = -1;
            }

            movementControl.MoveTo(new Vector3(actualStumpPos.x * xScale , 0, actualStumpPos.z),
                new callback(() =>
                {
                    animationControl.SetState(4);
                })
            );
        }
    }


	public float GetAnimationTime() {
		return animationTime;
	}
}
