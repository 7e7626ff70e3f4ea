/*
 * Implements IAnimatable by setting an Animator's changeState integer and swapping the body
 * sprite. The AnimatorBatsman component on the child BatsmanObject reports a sprite name, and
 * Update looks that name up in a sprite list shared by all instances, assigning the match only
 * when the name changes. SetState has no effect before Start, since the animator reference is
 * still null then.
 */
using UnityEngine;
using UnityEngine.UI;

public class BatsmanAnimation : MonoBehaviour, IAnimatable
{
  Animator batsmanAnim;
  AnimatorBatsman bat;
  SpriteRenderer bodySprite;

  int currentState;

  private string oldName = string.Empty;

  /// <summary>
  /// Loaded once from TeamHandler when the first instance starts; LoadList reloads it.
  /// </summary>
  private static Sprite[] list;

  void Start()
  {
    batsmanAnim = transform.Find("BatsmanObject").GetComponent<Animator>();
    bat = transform.Find("BatsmanObject").GetComponent<AnimatorBatsman>();
    bodySprite = transform.Find("BatsmanObject/BatsmanBody").GetComponent<SpriteRenderer>();
    currentState = 0;
    oldName = string.Empty;

    if (list == null) {
      list = TeamHandler.instance.getBatsmenList();
    }
  }

  public void LoadList() {
    list = TeamHandler.instance.getBatsmenList();
    // Clearing oldName makes the next Update reassign the sprite from the new list.
    oldName = string.Empty;
  }

  public void ExtraSetup(float x) {
  }

  public void SetState(int st)
  {
    // Repeating the current state is skipped, so the animator parameter and sprite are set only on
    // a change.
    if (st != currentState  && batsmanAnim != null)
    {
      batsmanAnim.SetInteger("changeState", st);
      currentState = st;

      if (st == (int) AnimationStates.TO_IDLE_FRONT) {
        bat.SetSprite("Batsman_Front");
      } else if (st == (int) AnimationStates.TO_IDLE_SIDE) {
        bat.SetSprite("Batsman_Back");
      }
    }
  }

  public void SetScale(float z, float x = 1)
  {
    transform.Find("BatsmanObject/BatsmanBody").localScale = new Vector3(x, 1, z);
  }

  public void SetShadow()
  {
    // Moves the shadow to the opposite side when the body is mirrored.
    if (transform.Find("BatsmanObject/BatsmanBody").localScale.x == -1) {
      transform.Find("BatsmanObject/BatsmanShadow").localPosition = new Vector3(-0.09f, 0.1f, 0);
    } else {
      transform.Find("BatsmanObject/BatsmanShadow").localPosition = new Vector3(0.09f, 0.1f, 0);
    }
  }

  public void SetEnabled(bool em) {
    batsmanAnim.enabled = em;
  }

  public void ResetAnimation() {
  }

  void Update() {
    // When no list entry matches, the name is still recorded, so the lookup is not retried until
    // the name changes.
    if (list != null && oldName != bat.GetCurrentSprite()) {
      for (int i = 0; i < list.Length; i++) {
        if (list[i].name == bat.GetCurrentSprite()) {
          bodySprite.sprite = list[i];
          break;
        }
      }
      oldName = bat.GetCurrentSprite();
    }
  }
}
