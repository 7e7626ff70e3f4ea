using System;
using UnityEngine;

public class AnimatorFielder : MonoBehaviour
{
	public string currentSprite;

	public string GetCurrentSprite(){
		return currentSprite;
	}

	public void SetSprite(string s){
		currentSprite = s;
	}
}

/*! This class helps in entire animation of the Fielder. */
public class FielderAnimation : MonoBehaviour, IAnimatable
{
    /// Animator object for the fielder.
	Animator anim;
    /// Animator fielder instance.
	AnimatorFielder animatorFielder;
    /// SpriteRenderer instance
	SpriteRenderer bodyRenderer;
    /// Old position
	Vector3 oldPos;
    /// Current state in the fielder animation
	int currentState;
    /// Old sprite instance.
	Sprite oldSprite;
    /// Old name
	string oldName;
    /// Forward direction. "FRONT" or "BACK" 
	string facing;
    /// Sprite array of the fielder
	static Sprite[]  list;
    /// Object containing the fielder sprites
	Transform fielderBody;
    /// Determines if the fielder has already started standing
	bool alreadyStanding;
    /// Determines if it is picking up the ball.
	bool isPickingUp;

    /*! This method is called at first during that the animator is enabled for the fielder******/
	void Awake ()
	{
		anim = transform.Find("FielderObject").GetComponent<Animator>();
		anim.enabled = false;
	}

    /// <summary>
    /// The sprite list is static, so every fielder shares it.
    /// </summary>
    public void LoadList()//===> Called by TEAMHANDLER
	{
		list = TeamHandler.instance.getFielderList();
	}

    /*! This method is called at first. This method sets the default animation and values of the fielder */
	void Start ()
	{
		bodyRenderer = transform.Find("FielderObject/Body/FielderBody").GetComponent<SpriteRenderer>();
		animatorFielder = transform.Find("FielderObject").GetComponent<AnimatorFielder>();
		fielderBody = transform.Find("FielderObject/Body/FielderBody").transform;
		oldPos = transform.position;
		currentState = 0;
		anim.enabled = true;
		oldSprite = null;
		alreadyStanding = false;
		isPickingUp = false;
		// The list is reloaded if the team handler's list has changed since LoadList ran.
		if (list != TeamHandler.instance.getFielderList())
		{
			list = TeamHandler.instance.getFielderList();
		}
		oldName = string.Empty;
	}

    /* Extra setup hook called after the fielder is instantiated. */
	public void ExtraSetup(float x)//Called by Instantiate
	{
	}

	public void SetShadow()
	{
	}

    /// Changes State depending on the motion of the fielder. Also sets the fielders rotation based on offset. 
	void Update ()
	{
		
		// While the fielder is picking up the ball, motion is ignored until the animator calls
		// ResetAnimation.
		if (isPickingUp)
			return;
		
		Vector3 motion = transform.position - oldPos;
        
		// Movement smaller than 0.001 units per frame counts as standing still.
		if (motion.magnitude > 0.001f)
		{

			anim.enabled = true;
			// Side movement wins when |x| is larger than |z|; otherwise the sign of z picks the
			// back or front state. Leftward movement mirrors the sprite.
			if (motion.x > 0)
			{
				if (Mathf.Abs(motion.z) < motion.x)
				{
					facing = "side";
					SetState(1);
				}
				else if (motion.z > 0)
				{
					facing = "back";
					SetState(3);
				}
				else
				{
					facing = "front";
					SetState(2);
				}
				fielderBody.localScale = new Vector3(1, 1, 1);
			}
			else // motion.x < 0
			{
				if (Mathf.Abs(motion.z) < -(motion.x))
				{
					SetState(1);
				}
				else if (motion.z > 0)
				{
					SetState(3);
				}
				else
				{
					SetState(2);
				}
				fielderBody.localScale = new Vector3(-1, 1, 1);

			}
			oldPos = transform.position;
			// The standing pose is picked only once per stop and not again on every idle frame.
			alreadyStanding = false;
		}
		else if(!alreadyStanding)
		{
			SetState(6);
			Vector3 pos = transform.position;
			anim.enabled = false;
			// Standing fielders face by position rather than by motion. Those with positive x are
			// mirrored, which is the opposite of the running case.
			if (pos.x > 0)
			{
				if (Mathf.Abs(pos.z) < pos.x)
				{
					animatorFielder.SetSprite("Fielder_StandSide");
				}
				else if (pos.z > 0)
				{
					animatorFielder.SetSprite("Fielder_Front");
				}
				else 
				{
					animatorFielder.SetSprite("Fielder_Back");
				}
				fielderBody.localScale = new Vector3(-1, 1, 1);
			}
			else 
			{
				if (Mathf.Abs(pos.z) < -(pos.x))
				{
					animatorFielder.SetSprite("Fielder_StandSide");
				}
				else if (pos.z > 0)
				{
					animatorFielder.SetSprite("Fielder_Front");
				}
				else 
				{
					animatorFielder.SetSprite("Fielder_Back");
				}
				fielderBody.localScale = new Vector3(1, 1, 1);
				
			}
		}
	}

    /// Called soon after Update is called.
	void LateUpdate()
	{
		// The sprite is looked up by name only when the animator's chosen name changes; otherwise
		// the cached sprite is reapplied each frame.
		if (list != null && oldName != animatorFielder.GetCurrentSprite()) {
			for (int i = 0; i < list.Length; i ++) {
				if (list [i].name == animatorFielder.GetCurrentSprite()) {
					bodyRenderer.sprite = list [i];
					oldSprite = list [i];
					break;
				}
			}
			oldName = animatorFielder.GetCurrentSprite();
		} else {
			bodyRenderer.sprite = oldSprite;
		}
	}
    /*! \brief Helps in enabling and disabling animator
	\param em the bool value determines the state of the animator, sets animator = em
	*/
	public void SetEnabled(bool em){
		anim.enabled = em;
	}

    /*! This method is called whenever we have to change the state of the fielders animation */
	public void SetState(int st)
	{
		
		if (currentState != st)
		{
			// Entering DIVING freezes the motion logic in Update until ResetAnimation clears it.
			if (st == (int)FielderAnimationState.DIVING)
			{
				isPickingUp = true;
			}
			anim.SetInteger("FielderState", st);
			currentState = st;
		}
	}

    /*! This method is called from the Animator State Machine to reset after an action ends in the fielders animation */
	public void ResetAnimation()
	{
		isPickingUp = false;
	}

    /*! Scale hook of the animatable interface; the fielder keeps its scale. */
	public void SetScale(float z, float y){
	}
}
