/*
 * Shows a panel with the player's dive and gold-coin balances, read from the Soomla store
 * inventory. It places the panel at the screen's left or right edge and slides it to the middle
 * with DOTween.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CdControl : MonoBehaviour, ICDControl
{

	public Transform Coin, Dive;
	public float posX1, posX2, offset1X, offset2X;
	public Text diveNumber, coinNumber;
	public float slideTime = 0.1f;

	void Start()
	{}

	/// <summary>
	/// A positive n places the panel and slides it in. Zero or a negative n hides the whole object.
	/// </summary>
	public void SetState(int n)
	{
		if (n > 0)
		{
			SetPosition(n);
			SlideIn();
		}
		else
			gameObject.SetActive(false);
	}

	/// <summary>
	/// Case 1 puts both icons at 6% of the screen width and the panel at x 0. Case 2 puts the icons
	/// at 80% and the panel at the right edge. For example, a 1000 px wide screen gives icons at
	/// 800 and the panel at 1000. Other values leave the positions unchanged.
	/// </summary>
	void SetPosition(int n)
	{
		switch (n)
		{
		case 1:
			Coin.position = new Vector3(Screen.width * 0.06f, Coin.position.y, Coin.position.z);
			Dive.position = new Vector3(Screen.width * 0.06f, Dive.position.y, Dive.position.z);
            transform.position = new Vector3(0f, transform.position.y, transform.position.z);
			break;
		case 2:
			Coin.position = new Vector3(Screen.width * 0.8f, Coin.position.y, Coin.position.z);
			Dive.position = new Vector3(Screen.width * 0.8f, Dive.position.y, Dive.position.z);
            transform.position = new Vector3(Screen.width, transform.position.y, transform.position.z);
			break;
		}
	}

	void SlideIn()
	{
		// The object is activated before the slide, because a hidden panel would not show the
		// tween.
		gameObject.SetActive(true);
		diveNumber.text = string.Empty + Soomla.Store.StoreInventory.GetItemBalance("dive_id");
		coinNumber.text = string.Empty + Soomla.Store.StoreInventory.GetItemBalance("gold_coin");
		gameObject.transform.DOMoveX(Screen.width/2, slideTime);
	}

}
