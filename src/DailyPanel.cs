using System;
using UnityEngine;

public class DailyPanel : MonoBehaviour
{
    public TweenScale dailyTween;
    // Use this for initialization
    void Start ()
    {
        DateTime now = DateTime.Today;
        // LastPlayDate must hold a parsable date, or DateTime.Parse throws. It is saved in the
        // culture-dependent short format.
        DateTime lastPlayDate = DateTime.Parse(Data.self.LastPlayDate);
        Debug.Log("today str = " + now.ToShortDateString());
        Debug.Log("last day value = " + Data.self.LastPlayDate + "  last day str = "+ lastPlayDate.ToShortDateString());

        TimeSpan timeSpan = now - lastPlayDate;
        Debug.Log ("play date interval = " + timeSpan.Days);
        // Any change of day, forwards or backwards, grants 3 lives once and saves today's date.
        // The tween hides after 3 s.
        if(now != lastPlayDate)
        {
            Data.self.LastPlayDate = now.ToShortDateString();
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
