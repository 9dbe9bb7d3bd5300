using System;
using System.Globalization;
using UnityEngine;

public class DailyPanel : MonoBehaviour
{
    public TweenScale dailyTween;
    // Use this for initialization
    void Start ()
    {
        DateTime now = DateTime.Today;
        // LastPlayDate must hold a parsable date, or DateTime.Parse throws. It is saved and read
        // in the invariant culture's short format, so a change of device locale reads it back.
        DateTime lastPlayDate = DateTime.Parse(Data.self.LastPlayDate, CultureInfo.InvariantCulture);
        Debug.Log("today str = " + now.ToShortDateString());
        Debug.Log("last day value = " + Data.self.LastPlayDate + "  last day str = "+ lastPlayDate.ToShortDateString());

        TimeSpan timeSpan = now - lastPlayDate;
        Debug.Log ("play date interval = " + timeSpan.Days);
        // Any change of day, forwards or backwards, grants 3 lives once and saves today's date.
        // The tween hides after 3 s.
        if(now != lastPlayDate)
        {
            Data.self.LastPlayDate = now.ToString("d", CultureInfo.InvariantCulture);
            Data.self.Life += 3;
            dailyTween.gameObject.SetActive(true);
            dailyTween.Reset();
            dailyTween.Play ( true );

            Invoke("Disappear", 3f);
        }
    }
  
    void Disappear()
    {
        dailyTween.gameObject.SetActive(false);
    }
}
