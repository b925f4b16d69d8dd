// Stand-in for the device's local notifications plugin: a notification is recorded and logged
// instead of being scheduled on the device.
using System.Collections.Generic;
using UnityEngine;

public class SCLocalNotification
{
    public int id;
    public long delay; // seconds from when it was sent
    public string title, message, bigIcon, smallIcon, soundName, channel;
    public Color32 bgColor;
    public bool sound, vibrate, lights;

    // Every notification sent, in order.
    public static List<SCLocalNotification> sent = new List<SCLocalNotification>();

    static SCLocalNotification()
    {
        Engine.OnReset += () => sent.Clear();
    }

    public static int SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, string smallIcon, string soundName = null, string channel = "default")
    {
        sent.Add(new SCLocalNotification { id = id, delay = delay, title = title, message = message, bgColor = bgColor, sound = sound, vibrate = vibrate, lights = lights, bigIcon = bigIcon, smallIcon = smallIcon, soundName = soundName, channel = channel });
        Debug.Log("Notification " + id + " in " + delay + " s: " + title + ": " + message);
        return id;
    }
}
