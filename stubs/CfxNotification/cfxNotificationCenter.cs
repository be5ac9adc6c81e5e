// Stand-in for cf/x notifications' centre (not the real plug-in): who is subscribed to which notification name.
using System.Collections.Generic;

namespace cfxNotification
{
    public static class cfxNotificationCenter
    {
        static readonly Dictionary<string, List<cfxNotificationIntegratedReceiver>> subscribers =
            new Dictionary<string, List<cfxNotificationIntegratedReceiver>>();

        public static void Subscribe(string name, cfxNotificationIntegratedReceiver receiver)
        {
            if (!subscribers.TryGetValue(name, out List<cfxNotificationIntegratedReceiver> list))
            {
                list = new List<cfxNotificationIntegratedReceiver>();
                subscribers[name] = list;
            }
            list.Add(receiver);
        }

        // Calls OnNotification on every live subscriber; destroyed ones are dropped.
        public static void Send(string name)
        {
            if (!subscribers.TryGetValue(name, out List<cfxNotificationIntegratedReceiver> list))
            {
                return;
            }
            list.RemoveAll(r => r == null);
            foreach (cfxNotificationIntegratedReceiver receiver in list)
            {
                receiver.OnNotification(name);
            }
        }
    }
}
