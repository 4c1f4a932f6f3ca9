/*
 * Cancels every pending local notification, then schedules one reminder 86400 seconds later, so
 * each launch pushes the reminder a day ahead.
 */
using UnityEngine;
using SA.Common.Pattern;

public class LocalNotifi : MonoBehaviour {
    int oneDayinSec = 86400;

    // Use this for initialization
    void Start () {
        Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
        Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("ICPL", "Hey Player, Come back we miss you",oneDayinSec);
    }

  
}
