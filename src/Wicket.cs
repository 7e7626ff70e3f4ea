/*
 * Trigger on one set of stumps: when the ball enters, it either starts an overthrow by random roll
 * or hands off to the stumper and may later break the bails. The stumper is the keeper at the
 * striker's end and the object tagged Bowlerr otherwise; the Bowl found by the Bowler tag is
 * static and shared by every Wicket.
 */
using UnityEngine;
using System;
using System.Collections;

public class Wicket : MonoBehaviour {

	public bool strikerEnd;
	private IStumper stumper;
	private IBowler bowlerControl;
	private IWicketKeeper keeper;
	public GameObject Keeper_sign;
	public GameObject Bowler_sign;
	private static Bowl bowler;
	// Use this for initialization
	void Start () {

		if(strikerEnd) {
			stumper = GameObject.FindGameObjectWithTag("Keeper").GetComponent<IStumper>();
		} else {
            stumper = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<IStumper>();
		}
		bowlerControl = GameObject.FindGameObjectWithTag("Bowlerr").GetComponent<IBowler>();
		keeper = GameObject.FindGameObjectWithTag("Keeper").GetComponent<IWicketKeeper>();

		if(bowler == null) {
			bowler = GameObject.FindGameObjectWithTag( "Bowler" ).GetComponent<Bowl>();
		}
	}

	public void setEnabled(bool en)
	{
		GetComponent<BoxCollider> ().enabled = en;

	}

	/// <summary>
	/// Shared by both wickets: an overthrow blocks the next contact from overthrowing, and any
	/// contact that does not overthrow allows it again.
	/// </summary>
	private static bool canOverThrow = true;

	void OnTriggerEnter(Collider obj) {
       
		if ( obj.gameObject.tag == "Ball" ) {
			
			// Collider off and ball stopped so the same ball cannot trigger again; setEnabled
			// turns the collider back on.
			GetComponent<BoxCollider>().enabled = false;
			obj.GetComponent<Rigidbody>().velocity = Vector3.zero;
			LevelGenerator.instance.LastBallEnd();
           
            // Range(1,101) gives 1 to 100, so with the default percentage of 5 an overthrow
            // happens on rolls 1 to 5.
            int overThrowRoll = UnityEngine.Random.Range(1,101);
            bowler.overThrowPercentage = PlayerPrefs.GetInt("ObjectiveRewad_Overthrow",5);
            PlayerPrefs.SetInt("ObjectiveRewad_Overthrow",bowler.overThrowPercentage);
			// No overthrow on the last ball of the innings, and only while the game state is
			// GAME_PLAY and checkForDive is set.
			if (GST.instance.checkForDive && overThrowRoll <= bowler.overThrowPercentage &&  LevelGenerator.instance.currentBall != LevelGenerator.instance.totalBalls && GST.instance.CurrentState == GST.GAME_PLAY && canOverThrow) {
				
				if (strikerEnd) {
					Keeper_sign.SetActive (true);
				} else {
					Bowler_sign.SetActive (true);
				}
				Invoke ("DeactiveSign", 1f);
				bowler.OverThrow ();
				canOverThrow = false;
			} else {
				canOverThrow = true;

                bool directHit = obj.GetComponent<BallControl>().IsDirectHit();

                bowler.StopTakingInput();
                stumper.Stump(directHit);

                // A direct hit breaks the bails at once; otherwise the wait matches the stumper's
                // animation time.
                if (directHit)
                {
                    StartCoroutine(TakeOffBails( 0f));
                    
                }
                else
                {
                    StartCoroutine(TakeOffBails(stumper.GetAnimationTime()));
                }
            } 

          


		}

	}

    /// <summary>
    /// After the wait, reports the hit; the bails break only if a batsman is in red, out of the
    /// crease, or on a direct hit while the game is not won. ResetBails follows 0.1 seconds later.
    /// </summary>
    IEnumerator TakeOffBails(float t)
    {
        yield return new WaitForSeconds(t);
        bowler.wicketHit (transform.position);

        if( bowler.BatsmenInRed() || !bowler.GetCreaseStatus() || (t==0 && !LevelGenerator.instance.gameWon))
            {
                GetComponent<Animator>().SetInteger("setState", 1);
                SoundControl.instance.PlayClip(SoundList.StumpsBreak);
                keeper.Celebration();
                bowlerControl.Celebration();
                
                yield return new WaitForSeconds(2f);
            }
        Invoke("ResetBails", 0.1f);
    }

	void DeactiveSign()
	{
	
		Keeper_sign.SetActive (false);
		Bowler_sign.SetActive (false);

	}

	public void ResetBails() {
      
        GetComponent<Animator>().SetInteger("setState", 2);
        // CancelInvoke with no argument drops every pending Invoke on this component, including a
        // pending DeactiveSign.
        CancelInvoke();
    }

	public Vector3 getPos() {
		return transform.position;
	}
}
