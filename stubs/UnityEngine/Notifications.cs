// Stand-in for the Ultimate Mobile local notifications (SA.Common.Pattern.Singleton and
// UM_NotificationController): nothing reaches a device; scheduled notifications are kept in a list
// and written to the log.
using System.Collections.Generic;

namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : new()
    {
        static T instance;
        public static T Instance { get { return instance == null ? (instance = new T()) : instance; } }
    }
}

public class UM_NotificationController
{
    public class Scheduled
    {
        public int seconds;
    }

    public readonly List<Scheduled> Notifications = new List<Scheduled>();
    int nextId;

    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        var n = new Scheduled { seconds = seconds };
        Notifications.Add(n);
        UnityEngine.Debug.Log("Notification scheduled in " + seconds + " s: " + title + ": " + message);
        return ++nextId;
    }

    public void CancelAllLocalNotifications()
    {
        Notifications.Clear();
        UnityEngine.Debug.Log("Notifications cancelled");
    }
}
