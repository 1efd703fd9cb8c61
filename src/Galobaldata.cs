/*
 * Lazily created singleton that restores daily play counters from PlayerPrefs the first time
 * Instance is read.
 */
using System;
using UnityEngine;


public class Galobaldata
{
    static Galobaldata instance;
    public static Galobaldata Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Galobaldata();
            }

            return instance;
        }
    }

    public String Userid;
    public int tadayTotalTime;
    public int lasttimeUsedTime;

    public bool NogameTime;

    public int remindTimes;


    private Galobaldata()
    {
        string lastQuitTime = PlayerPrefs.GetString("LastQuitTime");
        NogameTime = false;
        // Counters from an earlier calendar day reset to zero, while a quit on the same day
        // restores remindTimes and the saved total. A LastQuitTime that DateTime.Parse cannot read
        // makes the constructor throw.
        if (!String.IsNullOrEmpty(lastQuitTime))
        {
            DateTime lastquitdate = System.DateTime.Parse(lastQuitTime);
            if (lastquitdate.Date < (System.DateTime.Now).Date)
            {
                lasttimeUsedTime = 0;
                remindTimes = 0;
            }
            else
            {
                remindTimes = PlayerPrefs.GetInt("remindTimes");
                lasttimeUsedTime = PlayerPrefs.GetInt("TadayTotalTime");
            }
        }
        else
        {
            // With no saved quit time, remindTimes keeps its default of zero.
            lasttimeUsedTime = 0;
        }        
    }
}
