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
  /// The level screen shows the coin with the streak bonus: it pops in and is collected.
  /// </summary>
  void OnEnable() {
    seq.Kill();
    seq = DOTween.Sequence();
    seq.Append(coin.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBounce));
    seq.AppendInterval(0.5f);
    seq.OnComplete(CollectCoinAndHide);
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
