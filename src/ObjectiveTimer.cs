/*
 * Counts down to a stored deadline at which new objectives are issued. Start loads the deadline
 * from PlayerPrefs and runs the timer if the objective game is on. Each frame, the coroutine
 * writes the remaining time as hours and minutes into two labels. When the deadline passes, it
 * asks ObjectiveScript for new objectives, stores 11:00 of the next day as the new deadline and
 * starts again. Pausing the app schedules a local notification for that deadline, and resuming
 * cancels it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class ObjectiveTimer : MonoBehaviour
{
    private void Start()
    {
        _objScript = base.GetComponent<ObjectiveScript>();
        // With no saved key the deadline defaults to now, so the first countdown ends at once and
        // issues objectives straight away.
        nextDayInString = PlayerPrefs.GetString("nextDayInString", DateTime.Now.ToString());
        // If parsing fails, TryParse leaves nextDay at DateTime.MinValue, which also counts as
        // already past.
        DateTime.TryParse(nextDayInString, out nextDay);
        StartObjectiveTimer();
    }

    public void StartObjectiveTimer()
    {
        if (PlayerPrefs.GetInt("Objective_GameOn", 0) == 1)
        {
            // Stops any running countdown first, so repeated calls never leave two timers writing
            // the labels.
            base.StopAllCoroutines();
            StartCoroutine(StartTimer());
        }
    }

    private IEnumerator StartTimer()
    {
        // The countdown only runs below level 20; past that it just sets the all-complete flag
        // once.
        if (PlayerPrefs.GetInt("Objective_currentLevel", 1) < 20)
        {
            while (DateTime.Compare(nextDay, DateTime.Now) > 0)
            {
                TimeSpan difference = nextDay - DateTime.Now;
                string timerText = string.Empty;
                // For example, 1 h 5 min left gives "01:05", 12 h 30 min gives "12:30", and under
                // a minute shows "00:01".
                if ((int)difference.TotalHours <= 0 && difference.Minutes <= 0)
                {
                    timerText = "00:01";
                }
                else if ((int)difference.TotalHours < 10 && difference.Minutes < 10)
                {
                    timerText = "0" + (int)difference.TotalHours + ":0" + difference.Minutes;
                    UnityEngine.Debug.Log("here11");
                }
                else if (difference.Minutes < 10)
                {

                    timerText = (int)difference.TotalHours + ":0" + difference.Minutes;

                }
                else
                {
                    timerText = (int)difference.TotalHours + ":" + difference.Minutes;
                    UnityEngine.Debug.Log("here12");
                }
                objectiveTimerText.text = "NEW MISSIONS IN : " + timerText;
                pauseObjectiveTimerText.text = "NEW MISSIONS IN : " + timerText;
                yield return null;
            }
            _objScript.CurrentObjectives();
            // The new deadline is 11:00 local time on the next calendar day. A refresh at 09:00
            // therefore waits until tomorrow, not today's 11:00.
            nextDay = DateTime.Now.Date.AddDays(1.0).AddHours(11.0);
            nextDayInString = nextDay.ToString();
            PlayerPrefs.SetString("nextDayInString", nextDayInString);
            PlayerPrefs.Save();
            // Starts a fresh countdown against the new deadline; this coroutine then ends.
            StartCoroutine(StartTimer());
        }
        else if (PlayerPrefs.GetInt("Objective_AllComplete", 0) == 0)
        {
            PlayerPrefs.SetInt("Objective_AllComplete", 1);
        }
        yield return null;
    }

    private void OnApplicationPause(bool pause)
    {
        // The deadline is re-read from the saved string, so the notification uses the stored
        // value.
        DateTime.TryParse(nextDayInString, out nextDay);
        // The delay is one minute less than the time left; for example, 2 h remaining schedules
        // the notification 7140 s ahead.
        sleepTimer = nextDay - DateTime.Now.AddMinutes(1.0);
        // Notifications are handled only while this key is 0, its default.
        if (PlayerPrefs.GetInt("NeedNotificationForObjectives", 0) == 0)
        {
            if (pause)
            {
                if (sleepTimer.TotalSeconds > 0.0)
                {
                    Notify.instance.ScheduleNotification(2, (float)Math.Abs(sleepTimer.TotalSeconds), "One More Run", "New objectives available! Play now and win nifty rewards!");
				}
            }
            else
            {
                // Resuming removes notification 2 so it does not fire while the game is open.
                Notify.instance.CancelNotification(2);
            }
        }
    }

    private DateTime nextDay;

    private string nextDayInString;

    public Text objectiveTimerText;

    public Text pauseObjectiveTimerText;

    private ObjectiveScript _objScript;

    private TimeSpan sleepTimer;
}
