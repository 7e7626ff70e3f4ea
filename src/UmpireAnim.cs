/*
 * Swaps the umpire body's sprite: SetState(true) shows OutSprite, which Invoke turns back to
 * NotOutSprite two seconds later; SetState(false) shows NotOutSprite at once.
 */
using UnityEngine;

public class UmpireAnim : MonoBehaviour 
{
	SpriteRenderer umpireBody;
	int currentState;
	public Sprite NotOutSprite, OutSprite;
	
	void Start()
	{
		umpireBody = transform.Find("UmpireBody").GetComponent<SpriteRenderer>();
		umpireBody.sprite = NotOutSprite;
	}
	
	public void SetState(bool em)
	{
		if (em)
		{
			umpireBody.sprite  = OutSprite;
			Invoke("ChangeState",2);	
		}
		else
		{
			umpireBody.sprite  = NotOutSprite;
		}
	}
	
	void ChangeState()
	{
		umpireBody.sprite  = NotOutSprite;
		CancelInvoke();
	}
}
