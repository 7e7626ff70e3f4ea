using UnityEngine;

/// <summary>
/// Shows the out sprite for two seconds, then the not-out sprite again.
/// </summary>
public class UmpireAnim : MonoBehaviour 
{
	SpriteRenderer umpireAnim;
	int currentState;
	public Sprite NotOutSprite, OutSprite;
	
	void Start()
	{
		umpireAnim = transform.Find("UmpireBody").GetComponent<SpriteRenderer>();
		umpireAnim.sprite = NotOutSprite;
	}
	
	public void SetState(bool em)
	{
		if (em)
		{
			umpireAnim.sprite  = OutSprite;
			// Invoke runs on scaled time; ChangeState cancels every pending call, so repeated outs
			// leave one reset.
			Invoke("ChangeState",2);	
		}
		else
		{
			umpireAnim.sprite  = NotOutSprite;
		}
	}
	
	void ChangeState()
	{
		umpireAnim.sprite  = NotOutSprite;
		CancelInvoke();
	}
}
