/*
 * Lets either configured batsman collect the coin, granting one gold_coin store item.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
    public string batsman1Name;
    public string batsman2Name;

	public void OnTriggerEnter(Collider other) // When a batsman collides
	{
		if (other.gameObject.name == batsman1Name || other.gameObject.name == batsman2Name)
		{
            SoundControl.instance.PlayClip(SoundList.CollectCoin);
            GetComponent<CoolSpawner>().KillThis(false);
            // Disabling the collider stops repeat pickups while the float-away animation runs
            // before the object is destroyed.
            GetComponent<BoxCollider>().enabled = false;
            Soomla.Store.StoreInventory.GiveItem("gold_coin", 1);
		}
	}

}
