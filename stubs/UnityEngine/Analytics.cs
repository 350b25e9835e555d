// Stand-in for the Unity engine: Unity Analytics writes each event with its data to the log.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// Unity sends these events to its analytics service and returns AnalyticsResult; this stub
    /// only logs them.
    /// </summary>
    public static class Analytics
    {
        public static void CustomEvent(string customEventName)
        {
            Debug.Log("Analytics: " + customEventName);
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            List<string> items = new List<string>();
            foreach (KeyValuePair<string, object> pair in eventData)
            {
                items.Add(pair.Key + "=" + pair.Value);
            }
            Debug.Log("Analytics: " + customEventName + " {" + string.Join(", ", items) + "}");
        }

        public static void Transaction(string productId, decimal amount, string currency)
        {
            Debug.Log("Analytics: transaction " + productId + " " + amount.ToString(CultureInfo.InvariantCulture)
                + " " + currency);
        }
    }
}
