/*
 * When an object named batsman1Name or batsman2Name enters the trigger, gives one dive_id item,
 * plays the collect sound, removes the pickup through CoolSpawner, disables its collider so it
 * cannot be collected twice, and updates the dive button, analytics and tutorial.
 */
using UnityEngine;
using Soomla.Store;

public class PowerUpScript : MonoBehaviour
{
    public string batsman1Name;
    public string batsman2Name;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == batsman1Name || other.gameObject.name == batsman2Name)
        {
            SoundControl.instance.PlayClip(SoundList.CollectDive);
            StoreInventory.GiveItem("dive_id", 1);
            GetComponent<CoolSpawner>().KillThis(false);
            GetComponent <BoxCollider>().enabled = false;
            Analytics.instance.SendEvent(AnalKeys.DiveCollected,-10);
            Batsman.ShowDiveButton();
            TutorialControl.instance.DiveCollected();
        }
        
    }
}
