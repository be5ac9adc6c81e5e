// Stand-in for cf/x notifications' integrated receiver (not the real plug-in): a MonoBehaviour that subscribes to and sends notifications by name.
using UnityEngine;
using cfxNotification;

public class cfxNotificationIntegratedReceiver : MonoBehaviour
{
    public void subscribeTo(string notificationName)
    {
        cfxNotificationCenter.Subscribe(notificationName, this);
    }

    public void sendNotification(string notificationName)
    {
        cfxNotificationCenter.Send(notificationName);
    }

    public virtual void OnNotification(string notificationName)
    {
    }
}
