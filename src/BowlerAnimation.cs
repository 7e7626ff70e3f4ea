/*
 * Shows the bowler's body sprite by name. SetSprite records the name, and Update searches the
 * sprite array from TeamHandler once per name change, caching the match and reapplying it on every
 * other frame. SetState passes an integer to the Animator's "setState" parameter and resets the
 * pose for state 6.
 */
using UnityEngine;

public class BowlerAnimation : MonoBehaviour, IAnimatable {

	private Animator bowlerAnim;

	private SpriteRenderer bodySprite;

	private Sprite oldSp;

	private int currentState = 0;
	/// <summary>
	/// Static, so all instances share one array; Start fills it only when it is still null, and
	/// LoadList refreshes it.
	/// </summary>
	private static Sprite[] list;


	// Use this for initialization
	void Start () {
		bowlerAnim = GetComponent<Animator>();
		bodySprite = transform.Find ("BowlerObject/BowlerBody").GetComponent<SpriteRenderer>();

		oldSp = null;

		currentState = 0;
		oldName = string.Empty;

		if (list == null) {
			list = TeamHandler.instance.getFielderList ();
		}

		SetSprite ("Bowler_Pose1");
	}

	public void LoadList() {
		list = TeamHandler.instance.getFielderList ();
		oldSp = null;
		oldName = string.Empty;
	}

	public void ExtraSetup(float x)
	{
	}

	// Set state of the animator to our current state
	public void SetState(int st) {

		// Repeated states are skipped. Before Start has set the Animator, a call changes nothing,
		// not even currentState.
		if (st != currentState) {

			if (bowlerAnim != null) {
				bowlerAnim.SetInteger ("setState", st);
				currentState = st;

				if (st == 6) {
					SetSprite ("Bowler_Pose1");
				}
			}
		}
	}

	// Set scale of rendering our sprites;needed to make the bowler face the crease
	public void SetScale(float z, float x = 1){
		transform.Find ("BowlerObject/BowlerBody").localScale = new Vector3 (x,1, z);
	}

	public void SetEnabled(bool em){
		bowlerAnim.enabled = em;
	}

	public void ResetAnimation() {
	}

	public void SetShadow(){
	}

	private string oldName = string.Empty;

	// Update is called once per frame
	void Update () {
		
		// If no sprite matches, oldSp keeps the previous sprite but oldName still advances, so the
		// search is not repeated. LoadList clears oldName to force a new search.
		if (list != null && oldName != currentSprite) {
			for (int i=0; i < list.Length; i++) {
				if (list [i].name == currentSprite) {
					bodySprite.sprite = list[i];

					oldSp = list [i];

					break;
				}
			}

			oldName = currentSprite;

		} else {
			bodySprite.sprite  = oldSp;
		}
	}

	public string GetCurrentSprite() {
		return currentSprite;
	}

	public string currentSprite;
	public void SetSprite(string s)
	{
		currentSprite = s;
	}
}
