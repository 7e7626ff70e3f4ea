/*
 * Keeps the keeper's body sprite in step with a sprite name: Update looks the name up in the
 * fielder sprite list shared by all instances, and SetState forwards animator states, switching to
 * the sitting sprite on state 5.
 */
using UnityEngine;

public class WicketKeeperAnimation : MonoBehaviour, IAnimatable {

	private Animator wicketKeperAnim;
	private SpriteRenderer bodySprite;
	private string oldName = string.Empty;
	private Sprite oldSp;
	private int currentState = 0;
	private static Sprite[] list;
	public string currentSprite;
	// Use this for initialization
	void Start () {

		wicketKeperAnim = GetComponent<Animator>();
		bodySprite = transform.Find("Body/WicketBody").GetComponent<SpriteRenderer>();
		oldSp = null;
		currentState = 0;
		oldName = string.Empty;
		if (list == null) {
			list = TeamHandler.instance.getFielderList();
		}
	}

	public void LoadList()
	{
        list = TeamHandler.instance.getFielderList();
        // Clearing oldName forces Update to search the new list even if the name is unchanged.
        oldSp = null;
        oldName = string.Empty;
        SetSprite ("Wicketkeeper_Sitting");
	}

	public void ExtraSetup(float x)
	{

	}
	public void SetState(int st) {
		// Repeated states are ignored, so the animator parameter is set only on change.
		if( st != currentState && wicketKeperAnim != null ) {
			wicketKeperAnim.SetInteger("setState", st);
			currentState = st;
			if (st == 5) {    
				SetSprite ("Wicketkeeper_Sitting");
			}
		}
	}

	public void SetScale(float z, float x = 1)
	{
		transform.Find("Body/WicketBody").localScale =  new Vector3(x,1,z);
	}

	public void SetEnabled(bool em) {
        wicketKeperAnim.enabled = em;
	}

	public void ResetAnimation()
	{
	
	}

	public void SetShadow()
	{

	}

	void Update()
	{

		// Searches only when the name changed, otherwise reapplies the cached sprite each frame.
		// An unknown name keeps the previous sprite, since oldName is still updated.
		if (list != null && oldName != currentSprite) {
			for(int x = 0; x < list.Length; x++) {

				if(list[x].name == currentSprite) {
					bodySprite.sprite = list[x];
					oldSp = list[x];
					break;
				}
			}
			oldName = currentSprite;
		
		} else {
			bodySprite.sprite = oldSp;
	 	}
	}

	public string GetCurrentSprite()
	{
		return currentSprite;
	}
	public void SetSprite(string s)
	{
		currentSprite = s;
	}
}
