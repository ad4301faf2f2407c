using UnityEngine;
using System;
using System.Threading;

public class CheckTime : MonoBehaviour {
    void Start ()
    {
        // get time via http request to google page
        DateTime worldTime = CheckGlobalTime();
        Debug.Log("Global UTC time: " + worldTime);
    }
    /// <summary>
    /// Waits on the calling thread until the request is done or reports an error. Returns
    /// DateTime.MinValue when the Date header is missing or does not parse.
    /// </summary>
    DateTime CheckGlobalTime()
    {
        WWW www = new WWW("https://google.com");
        while (!www.isDone&&www.error == null)
        {
            Thread.Sleep(1);
        }
        string httpResponseDateHeaderValue;
        www.responseHeaders.TryGetValue("Date", out httpResponseDateHeaderValue);
        DateTime dateTime;
        if (!DateTime.TryParse(httpResponseDateHeaderValue, out dateTime))
        {
            return DateTime.MinValue;
        }
        // TryParse turns a GMT header into local time, so it is converted back to UTC.
        return dateTime.ToUniversalTime();
    }
}
