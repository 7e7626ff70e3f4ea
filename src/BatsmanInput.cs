/*
 * Turns pointer presses and device acceleration into calls on the IBatsman on the same object. A
 * release farther from its press than 10% of screen height is a swipe, any other release is a tap
 * run as a coroutine, and a sudden acceleration change is a shake. The touch, tap and swipe flags
 * are static, so ToggleTouch on any instance affects all, and the global shake and swipe switches
 * gate those gestures further.
 */
using UnityEngine;

public class BatsmanInput : MonoBehaviour, IInputable
{
  private static bool acceptTouch = true;
  private static bool GlobalShake = true;
  private static bool GlobalSwipe = true;
  private static bool acceptTap = true;
  private static bool acceptShake = true;
  private static bool acceptSwipe = true;

  private IBatsman batsmanControl;
  private Vector3 inputPos;

  public float diveSwipeDistance;
  public float inputDelay;

  // Shaking

  private float lowPassFilterFactor;
  private Vector3 acceleration;
  private Vector3 deltaAcceleration;
  private float accelerometerUpdateInterval = 1.0f / 60.0f;
  private float lowPassKernelWidthInSeconds = 1.0f;
  private float shakeDetectionThreshold = 2.0f;
  private Vector3 lowPassValue = Vector3.zero;

  private void Awake()
  {
    batsmanControl = GetComponent<IBatsman>();
  }

  public static void ToggleGlobalShake(bool em) {
    GlobalShake = em;
  }

  public static void ToggleGlobalSwipe(bool em) {
    GlobalSwipe = em;
  }

  void Start()
  {
    // 1/60 divided by 1 gives a factor of about 0.0167, so the low-pass value drifts slowly
    // towards the current acceleration.
    lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
    // Squared to 4 so it can be compared with sqrMagnitude; a delta of length 2 or more counts as
    // a shake.
    shakeDetectionThreshold *= shakeDetectionThreshold;
    lowPassValue = Input.acceleration;
  }

  // Update is called once per frame
  void Update()
  {
    if (!LevelGenerator.instance.gameWon && acceptTouch)
    {
      // Pausing stops taps and swipes, but the shake check below is outside this block.
      if (TutorialControl.instance.isGamePaused()) {
        return;
      }

      bool registerSwipe = false;

      if (Input.GetMouseButtonDown(0))
      {
        inputPos = Input.mousePosition;
        registerSwipe = true;
      }
      else if (Input.GetMouseButtonUp(0))
      {
        if (!registerSwipe) {
          // A release in the right 15% and bottom 10% of the screen is dropped before swipe or tap
          // handling, because pause was already ruled out above.
          if (Input.mousePosition.x > Screen.width * 0.85f) {
              if (Input.mousePosition.y < Screen.height * 0.1f) {
                if (!TutorialControl.instance.isGamePaused())
                    return;
              }
          }
        }
        // On a 1080-pixel-high screen, a move of more than 108 pixels is a swipe.
        if (Vector3.Distance(Input.mousePosition, inputPos) > Screen.height * 0.1f)
        {
          if (acceptSwipe && GlobalSwipe) {
            batsmanControl.OnSwipe();  
          } 
        }
        else
        {
          if (acceptTap)
            StartCoroutine(batsmanControl.OnTap());
        }
        inputPos = Input.mousePosition;
        registerSwipe = false;
      }
    }

    if (acceptShake && GlobalShake) {
      acceleration = Input.acceleration;
      lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
      // Subtracting the slow average leaves only the quick change, so steady tilt or gravity does
      // not trigger a shake.
      deltaAcceleration = acceleration - lowPassValue;

      if (deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold) {
        batsmanControl.OnShake();
      }
    }
  }

  public void ToggleTouch(bool em, bool tap = true, bool sw = true) {
    acceptTouch = em;
    acceptTap = tap;
    acceptSwipe = sw;
  }

  public void ToggleSwipe(bool em) {
    acceptSwipe = em;
  }

  public void ToggleShake(bool em) {
    acceptShake = em;
  }
}
