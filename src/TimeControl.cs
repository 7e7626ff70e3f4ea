/*
 * Runs a timed gift whose wait grows with each claim, the win and coin particle effects, a
 * streak-based game speed and an animated bonus that adds the streak to the score. The next gift
 * time and the current wait in minutes persist in PlayerPrefs under saveTime and mini. Awake loads
 * them and starts the timerOn coroutine, which redraws the countdown each frame and, once the gift
 * is within a minute, shows the prize button and stops. GetGiftButton restarts that cycle through
 * ShowGift, which moves the wait up a step and saves the new time. OnApplicationPause schedules a
 * reminder while the app is paused and resets per-session counters on resume.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class TimeControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke last; other code reaches this component through it.
    /// </summary>
    public static TimeControl instance { get; private set; }

    /// <summary>
    /// When the next gift can be claimed. A missing or unparsable saved string leaves
    /// DateTime.MinValue here, which makes the gift due at once.
    /// </summary>
    private DateTime NextGiftIn;
    private DateTime NextGiftIn11;
    /// <summary>
    /// The saved next-gift time as text; ShowGift and OnApplicationPause parse it back into
    /// NextGiftIn.
    /// </summary>
    private string SaveTime;

    /// <summary>
    /// Minutes of the wait after the latest claim, and the step ShowGift advances from; 1 when
    /// nothing is saved.
    /// </summary>
    private int min = 1;
    private bool giftAllowed = true;

    public Text timer;
    public Text NextGift;
    public GameObject PrizeButton;
    public GameObject PrizeImage;
    public GameObject Score;
    public Text ScoreText;
    public HUDControl hud;
    /// <summary>
    /// Seconds the score bonus animation is expected to take, set by SetBounce.
    /// </summary>
    public float TimeToGo;


    /// <summary>
    /// Only the most recently spawned win effect is kept here, so only that one can be destroyed.
    /// </summary>
    GameObject CreateParticle;
    GameObject CreateCoinParticle;

    public void ParticleToggle(bool em)
    {
        // True spawns the winParticle prefab from Resources at a fixed spot; false destroys the
        // last one spawned, if any.
        if (em == true)
            CreateParticle = Instantiate(Resources.Load("winParticle"), new Vector3(0, 12, 15), Quaternion.identity) as GameObject;
        else if (CreateParticle != null)
            Destroy(CreateParticle);
    }


    public void ParticleEnable()
    {
        CreateParticle = Instantiate(Resources.Load("winParticle"), new Vector3(0, 12, 15), Quaternion.identity) as GameObject;
    }

    public void ParticleDisable()
    {
        if (CreateParticle != null)
            Destroy(CreateParticle);
    }


    public void CoinParticle(bool em)
    {
        // A new shower replaces the one still falling, so one call with false stops them all.
        if (em == true)
        {
            CoinParticle(false);
            CreateCoinParticle = Instantiate(Resources.Load("CoinParticale"), new Vector3(0, 12.7f, 13.9f), Quaternion.Euler(90, 0, 0)) as GameObject;
        }
        else if (CreateCoinParticle != null)
            Destroy(CreateCoinParticle);
    }

    /// <summary>
    /// Game speed multiplier picked from the streak while the state is GAME_PLAY, rising in five
    /// steps from 1.10 at 15 to 1.30 at 61 and above; e.g. a streak of 30 falls in 25 to 35 and
    /// gives 1.15. Any other state, or a streak under 15, gives 1.0.
    /// </summary>
    public float NewTimeScale()
    {

        if (GST.instance.CurrentState == GST.GAME_PLAY)
        {
            if (GST.instance.GetStreak() >= 15 && GST.instance.GetStreak() < 25)
            {
                return 1.10f;
            }
            else if (GST.instance.GetStreak() >= 25 && GST.instance.GetStreak() < 36)
            {
                return 1.15f;
            }
            else if (GST.instance.GetStreak() >= 36 && GST.instance.GetStreak() < 46)
            {
                return 1.20f;
            }
            else if (GST.instance.GetStreak() >= 46 && GST.instance.GetStreak() < 61)
            {
                return 1.25f;
            }
            else if (GST.instance.GetStreak() >= 61)
            {
                return 1.30f;
            }
            else
            {
                return 1.0f;
            }
        }
        else
            return 1.0f;
    }


    /// <summary>
    /// Latest countdown text from timerOn, returned by TimeLeft; it stays null if the first pass
    /// finds the gift already due.
    /// </summary>
    string timeLeftText;
    /// <summary>
    /// Time left until NextGiftIn, written by timerOn, ShowGift and OnApplicationPause.
    /// </summary>
    TimeSpan dur;

    void Awake()
    {
        instance = this;

        // Empty when nothing was saved, so the parse below fails and the gift counts as due.
        SaveTime = PlayerPrefs.GetString("saveTime");
        min = PlayerPrefs.GetInt("mini", 1);
        DateTime.TryParse(SaveTime, out NextGiftIn);

        StartCoroutine(timerOn());

        // The lose and push counters start from zero at each launch; OnApplicationPause clears
        // them again on every resume.
        PlayerPrefs.SetInt("LoseCount", 0);
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("CountPush", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Claims the gift: stops the running countdown so two timerOn loops never run at once,
    /// re-allows a grant, lets ShowGift move the wait up a step, then restarts the countdown toward
    /// the new time. StopAllCoroutines ends every coroutine on this component.
    /// </summary>
    public void GetGiftButton()
    {
        StopAllCoroutines();
        giftAllowed = true;
        ShowGift();
        StartCoroutine(timerOn());

    }

    /// <summary>
    /// Grants the gift when it is due within a minute and a grant is allowed, returning true;
    /// otherwise returns false and changes nothing. Each grant moves min up the ladder 1, 4, 7, 16,
    /// 31, 61, 121, 181, 361, then stays at 361; e.g. a saved min of 7 passes min &lt;= 8 and
    /// becomes 16, so the next gift is 16 minutes away.
    /// </summary>
    public bool ShowGift()
    {
        DateTime.TryParse(SaveTime, out NextGiftIn);
        if (DateTime.Now.AddMinutes(1) > NextGiftIn && giftAllowed)
        {
            if (min <= 1.1f)
            {
                min = 4;
            }
            else if (min <= 4.5f)
            {
                min = 7;
            }
            else if (min <= 8f)
            {
                min = 16;
            }
            else if (min <= 17f)
            {
                min = 31;
            }
            else if (min <= 32f)
            {
                min = 61;
            }
            else if (min <= 63f)
            {
                min = 121;
            }
            else if (min <= 131f)
            {
                min = 181;
            }
            else if (min <= 201f)
            {
                min = 361;
            }
            else
            {
                min = 361;
            }
            // The new time goes into both fields and PlayerPrefs so a restart or pause resumes the
            // same countdown.
            NextGiftIn = DateTime.Now.AddMinutes(min);
            dur = NextGiftIn - DateTime.Now;
            SaveTime = NextGiftIn.ToString();
            PlayerPrefs.SetString("saveTime", SaveTime);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("mini", min);
            PlayerPrefs.Save();
            // Blocks a second grant until GetGiftButton sets giftAllowed again.
            giftAllowed = false;
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Per-frame countdown started by Awake and GetGiftButton; it ends by itself once the gift is
    /// due, so a later due time needs a restart.
    /// </summary>
    public IEnumerator timerOn()
    {
        while (true)
        {
            // Once the gift is due, shows "WIN PRIZE", fades in the button, switches its click
            // listeners (0 and 2 on, 1 off), then ends; until then they stay 1 on, 0 and 2 off.
            // GetGiftButton restarts the loop.
            if (DateTime.Compare(NextGiftIn, DateTime.Now.AddMinutes(1)) <= 0)
            {
                timer.alignment = TextAnchor.MiddleCenter;
                timer.text = "WIN PRIZE";


                PrizeButton.GetComponent<Image>().DOFade(1, 0.2f);
                PrizeImage.GetComponent<Image>().DOFade(1, 0.2f);
                PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
                PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.Off);
                PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(2, UnityEngine.Events.UnityEventCallState.RuntimeOnly);

                yield return null;
                yield break;
            }

            dur = NextGiftIn - DateTime.Now;
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(1, UnityEngine.Events.UnityEventCallState.RuntimeOnly);
            PrizeButton.GetComponent<Button>().onClick.SetPersistentListenerState(2, UnityEngine.Events.UnityEventCallState.Off);

            // Below 1339 minutes the text is hours then zero-padded minutes, e.g. 1 h 5 min left
            // gives "01:05"; otherwise days, hours, minutes and seconds, unpadded.
            if (min < 1339)
            {
                if (dur.Minutes < 10)
                {
                    timeLeftText = "0" + dur.Hours + ":0" + dur.Minutes;
                }
                else
                {
                    timeLeftText = "0" + dur.Hours + ":" + dur.Minutes;
                }
            }
            else
            {
                timeLeftText = dur.Days + ":" + dur.Hours + ":" + dur.Minutes + ":" + dur.Seconds;
            }

            timer.alignment = TextAnchor.MiddleCenter;
            timer.text = "PRIZE\n" + timeLeftText;
            NextGift.text = "NEXT GIFT IN " + timeLeftText;

            yield return null;
        }
    }

    public string TimeLeft()
    {
        return timeLeftText;
    }

    /// <summary>
    /// True while the gift is more than a minute away, the negation of the due test in timerOn.
    /// </summary>
    public bool Check()
    {
        if (DateTime.Compare(NextGiftIn, DateTime.Now.AddMinutes(1)) > 0)
            return true;
        else
            return false;
    }


    /// <summary>
    /// Pausing schedules notification 1 for when the gift becomes claimable, unless
    /// NeedNotificationForObjectives is set; resuming cancels it and resets the session counters.
    /// dur subtracts the minute of slack, so the reminder fires when the prize button would appear,
    /// not at NextGiftIn.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        DateTime.TryParse(SaveTime, out NextGiftIn);
        dur = NextGiftIn - DateTime.Now.AddMinutes(1);
        if (pause == true)
        {

            if (dur.TotalSeconds > 0 && PlayerPrefs.GetInt("NeedNotificationForObjectives", 0) == 0)
            {
                Notify.instance.ScheduleNotification(1, (float)Math.Abs(dur.TotalSeconds), "One More Run", "Collect your Man of the Match award! :)");
            }

        }
        else
        {
            Notify.instance.CancelNotification(1);

            // Each resume counts as a new session.
            int sessionCount = PlayerPrefs.GetInt("SessionCount", 0);
            PlayerPrefs.SetInt("SessionCount", sessionCount + 1);
            PlayerPrefs.Save();

            PlayerPrefs.SetInt("LoseCount", 0);
            PlayerPrefs.Save();

            PlayerPrefs.SetInt("AdCount", 0);
            PlayerPrefs.Save();

            PlayerPrefs.SetInt("CountPush", 0);
            PlayerPrefs.Save();

            PlayerPrefs.SetInt("ViewAd", 0);
            PlayerPrefs.Save();


            // ratekro counts resumes up to 5 and then stops, since it is raised only while at 4 or
            // below.
            int ratePromptCount = PlayerPrefs.GetInt("ratekro", 0);

            // num is set to 1 on resume only when numHai is 1; otherwise num keeps its value.
            if (PlayerPrefs.GetInt("numHai") == 1)
            {
                PlayerPrefs.SetInt("num", 1);
                PlayerPrefs.Save();
            }

            PlayerPrefs.SetInt("numCheck", 0);
            PlayerPrefs.Save();

            if (ratePromptCount <= 4)
            {
                PlayerPrefs.SetInt("ratekro", ratePromptCount + 1);
                PlayerPrefs.Save();
            }

            // JustStarted defaults to 1 and is cleared on the first resume, after which it stays
            // 0.
            if (PlayerPrefs.GetInt("JustStarted", 1) == 1)
            {
                PlayerPrefs.SetInt("JustStarted", 0);
                PlayerPrefs.Save();
            }

        }
    }

    /// <summary>
    /// Adds the current streak to the score in animated steps: stores the final score as a high
    /// score first, then runs a pulse sequence on the Score object whose callback adds one chunk
    /// per loop. Chunk size grows with the streak: up to 4 adds 1 per loop, 5 to 8 adds 2, 9 to 15
    /// adds 3, 16 to 20 adds 4, and above 20 the whole streak in a single loop.
    /// </summary>
    public void SetBounce()
    {
        int remaining = GST.instance.GetStreak();
        int chunk = GST.instance.GetStreak();
        hud.StoreHighscore(GST.instance.GetScore() + remaining);
        // Overwritten below once the loop count is known.
        TimeToGo = 0.2f * GST.instance.GetStreak();
        int loops=1;
        int mod=1;


        if (remaining <= 4)
        {
            mod = 1;
        }
        else if (remaining > 4 && remaining <= 8)
        {
            mod = 2;
        }
        else if (remaining > 8 && remaining <= 15)
        {
            mod = 3;
        }
        else if (remaining > 15 && remaining <= 20)
        {
            mod = 4;
        }
        else if (remaining > 20)
        {
            mod = remaining;
        }

            // Takes the ceiling of remaining/mod so the last partial chunk gets its own loop.
            if (remaining % mod != 0)
            {
                loops = (remaining / mod) + 1;
            }
            else
            {
                loops = remaining / mod;
            }
            // E.g. a streak of 10 gives mod 3, loops ceil(10/3) = 4 and TimeToGo 0.8.
            TimeToGo = 0.2f * loops;

            Sequence bounce = DOTween.Sequence();
            bounce.Append(Score.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f)).AppendCallback(() =>
            {

                // The captured remaining count shrinks each loop. When the remainder is smaller than mod, the
                // last loop adds exactly that remainder.
                if (mod > remaining)
                {
                    chunk = remaining;
                }
                else
                {
                    // While mod is at most remaining, mod % remaining equals mod, except mod == remaining gives 0,
                    // which is then reset to mod.
                    chunk = mod % remaining;
                    if (chunk == 0)
                    {
                        chunk = mod;
                    }
                    remaining = remaining - mod;
                }
                // The text shows the score with this chunk added before UpdateScore receives the
                // chunk. For a streak of 10 the callbacks add 3, 3, 3 and then 1 as remaining
                // falls 10, 7, 4, 1, totalling the streak.
                ScoreText.text = string.Empty + (GST.instance.GetScore() + chunk);
                GST.instance.UpdateScore(chunk);

            })
                .Append(Score.transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f))
                .AppendInterval(0.05f)
                .SetLoops(loops);
       
    }
}
