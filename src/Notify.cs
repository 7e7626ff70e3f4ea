/*
 * Wraps the LocalNotification plugin behind a singleton that Awake sets, and schedules or cancels
 * notifications by id. HasPermission always reports permission as granted.
 */
using EvmeTia;
using UnityEngine;

public class Notify : MonoBehaviour
{
    public static Notify instance { get; private set; }

    void Awake() {
        instance = this;
    }

	// Use this for initialization
	void Start () {
	}
	
    public bool HasPermission() {
        return true;
    }
    public void GetPermission() {
    }

    public void ScheduleNotification(int id, float delay, string title, string message) {
        // The cast to long drops the fractional part of the float delay.
        LocalNotification.SendNotification(id, (long)delay, title, message, true, true, true);
    }
    public void CancelNotification(int id)
    {
        LocalNotification.CancelNotification(id);
    }

}
