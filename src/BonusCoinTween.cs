using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Soomla.Store;

public class BonusCoinTween : MonoBehaviour
{
  public Image coin;
  private Sequence seq;

  void OnDisable() {
    
  }

  /// <summary>
  /// Each collect grants one gold_coin through the Soomla inventory.
  /// </summary>
  private static void CollectCoin() {
    SoundControl.instance.PlayClip(SoundList.CollectCoin);
    StoreInventory.GiveItem("gold_coin", 1);
  }

  private void CollectCoinAndHide() {
    SoundControl.instance.PlayClip(SoundList.CollectCoin);
    StoreInventory.GiveItem("gold_coin", 1);
    gameObject.SetActive(false);
  }
}
