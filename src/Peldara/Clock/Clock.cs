/*
 * Keeps a list of alarms sorted earliest first, where each alarm is a date and minute with
 * optional sound and image paths. AddAlarm places or replaces alarms using CAlarm.Compare,
 * ClearExpiredAlarms trims the front of the list up to the current minute, and SoundAlarm acts on
 * the first entry. SoundAlarm stores the player in a field so EndAlarm can stop it. EndAlarm can
 * then add a snooze alarm that reuses the first alarm's sound and image.
 */
using System;

namespace Peldara.Clock {
    public class CAlarm {
        DateTime m_alarm;
        string m_pathSound;
        string m_pathImage;
        bool m_playSound;
        bool m_showImage;
        
        /// <summary>
        /// Hour, Minute and Date are all read from one DateTime; Compare and ClearExpiredAlarms use
        /// only these, so seconds play no part in ordering or expiry.
        /// </summary>
        public int Hour { get { return m_alarm.Hour; } }
        public int Minute { get { return m_alarm.Minute; } }
        public DateTime Date { get {return m_alarm.Date; } }
        public string Sound { get {return m_pathSound; } }
        public string Image { get {return m_pathImage; } }
        public bool DoShowImage { get { return m_showImage; } set { m_showImage = value; } }
        public bool DoPlaySound { get { return m_playSound; } set { m_playSound = value; } }
        

        // Determine number of minutes remaining until this alarm
        public int MinutesToAlarm(DateTime dtNow) {
            // Get days
            TimeSpan ts = this.m_alarm.Date - dtNow.Date;
            // Add minutes difference
            ts += this.m_alarm.TimeOfDay - dtNow.TimeOfDay;
            // account for seconds
            int min = ts.Minutes + 1;
            // Add minutes from hours
            min += ts.Hours * 60;
            // Add minutes from days
            min += ts.Days * 24 * 60;
            // Seconds are dropped and one minute is added, so 10:00:30 to 10:05 gives 4 min 30 s,
            // which is 4 + 1 = 5; for a past alarm the parts are negative, so -2 min 30 s gives
            // -1.
            return min;
        }    	
        
        //Set alarm time, date, sound and picture
        public CAlarm( DateTime alarm, string pathSound, string pathImage) {
            SetData(alarm, pathSound, pathImage);
        }
        
        /// <summary>
        /// Sets the alarm minutesToAlarm minutes after dtNow; EndAlarm uses this to schedule a
        /// snooze.
        /// </summary>
        public CAlarm( DateTime dtNow, int minutesToAlarm, string pathSound, string pathImage)  {
            DateTime alarm = dtNow.AddMinutes(minutesToAlarm);
            SetData(alarm, pathSound, pathImage);
        }
        
        private void SetData(DateTime alarm, string pathSound, string pathImage)  {
            this.m_alarm = alarm;
            // Null or empty paths leave the field null, so Sound and Image are never empty
            // strings, only null or set.
            if (pathSound!=null && pathSound.Length>0) {
                m_pathSound = pathSound;
            }
            if (pathImage != null && pathImage.Length > 0) {
                m_pathImage = pathImage;
            }
        }
        
        // Compare Alarm times
        public int Compare(CAlarm a) {

            // The sign is reversed from DateTime.Compare: a positive result means this alarm is
            // earlier than a, which AddAlarm relies on to keep the list earliest first. Two alarms
            // in the same minute compare equal.
            if (DateTime.Compare(this.Date, a.Date)>0) {
                return -1;
            }
            else if (DateTime.Compare(this.Date, a.Date)<0) {
                return 1;
            }
            else if (this.Hour>a.Hour) {
                return -1;
            }
            else if (this.Hour<a.Hour) {
                return 1;
            }
            else if (this.Minute>a.Minute) {
                return -1;
            }
            else if (this.Minute<a.Minute) {
                return 1;
            }
            else {
                return 0;
            }
        }    	
    }
    
// CLOCK --------------------------------------------

    public class CClock {
    	
    	public enum DisplayFormat {AMPM, MILITARY};
    	public enum EditMode {NEW, EDIT};
    	
    	/// <summary>
    	/// Set by SoundAlarm and cleared by EndAlarm.
    	/// </summary>
    	internal bool AlarmActivated=false; // to enable snooze
    	
    	/// <summary>
    	/// Kept between calls so EndAlarm can stop the sound that SoundAlarm started.
    	/// </summary>
    	CWAVSounds ws;
    	System.Collections.ArrayList alarms;
    	
    	
        public CClock() {
            alarms=new System.Collections.ArrayList();
        }
    	
        
        /// <summary>
        /// Returns the live list, so outside changes to it affect the sorted order the other
        /// methods assume.
        /// </summary>
        public System.Collections.ArrayList AlarmList {
        	get { return alarms; }
        }

        public void RemoveAlarm(CAlarm alarm) {
            alarms.Remove(alarm);
        }
        
        //Remove all alarms with time older than current date/time
        public void ClearExpiredAlarms(DateTime dt) {
            // Removes alarms from the front that fall on an earlier day, an earlier hour, or the
            // same hour at or before dt's minute, and stops at the first later alarm, which only
            // works because the list is sorted. With dt at 09:15 and alarms at 09:15 and 09:20
            // today, the 09:15 alarm is removed and the 09:20 alarm ends the loop.
            bool exit = false;
            while (!exit) {
                if (alarms.Count>0) {
                    CAlarm ca = (CAlarm)alarms[0];
                    if (ca.Date > dt.Date) {
                        exit = true;
                        break;
                    }
                    else if (ca.Date < dt.Date) {
                        RemoveAlarm(ca);
                    }
                    else if (ca.Hour > dt.Hour) {
                        exit = true;
                        break;
                    }
                    else if (ca.Hour < dt.Hour) {
                        RemoveAlarm(ca);
                    }
                    else if (ca.Minute <= dt.Minute) {
                        RemoveAlarm(ca);
                    }
                    else {
                        exit = true;
                    }
                } else {
                    exit = true;
                }
            }
        }
        
       
        //Add alarm time: insert in sorted order (by date and time)
        //Replace alarm if same date and time already exists
        public void AddAlarm(CAlarm alarm) {
            // Inserts before the first alarm that is later than the new one: with 07:00 and 08:00
            // in the list, adding 07:30 gives a positive Compare against 08:00 and lands at index
            // 1.
            for (int i=0; i<alarms.Count; i++) {
                int test = alarm.Compare((CAlarm)alarms[i]);
                if (test>0) {
                    alarms.Insert(i, alarm);
                    return;
                }
                else if (test==0) {
                    // An alarm in the same minute is replaced, so the new alarm's sound and image
                    // take over.
                    alarms.RemoveAt(i);
                    alarms.Insert(i, alarm);
                    return;
                }
            }
            
            //If absolute latest alarm, add to end of arraylist
            alarms.Add(alarm);
        }
        
        
        //Ring alarm
        public void SoundAlarm()  {
            try {
                if (alarms.Count > 0) {
                    // The flag is set even when the first alarm has no sound to play.
                    AlarmActivated = true;
                    CAlarm alarm = (CAlarm)alarms[0];
                    if (alarm.Sound!=null && alarm.Sound.Length>0) {
                        try  {
                            ws = new CWAVSounds();
                            // Loop and async flags, so playback keeps going after Play returns
                            // until EndAlarm calls StopPlay.
                            int flags = CWAVSounds.SND_LOOP | CWAVSounds.SND_ASYNC;
                            ws.Play(alarm.Sound, flags);
                        }
                        catch { }
                    }
                }
            } 
            catch { }
        }
        
        //Cancel alarm if sounding
        public void EndAlarm(int snoozeMinutes)  {
            AlarmActivated = false;
            try {
                if (ws!=null) {
                    ws.StopPlay();
                }
                
                // Retain sound and image from cancelled alarm
                CAlarm ca =  GetFirstAlarm();
                DateTime dtNow = DateTime.Now;
                
                //Schedule snooze alarm time
                if (snoozeMinutes!=0) {
                    // If the list is empty, ca is null and reading ca.Sound throws, which the
                    // catch absorbs, so no snooze is added. The alarm that sounded stays in the
                    // list, and the snooze goes through AddAlarm to keep the order.
                    AddAlarm(new CAlarm(dtNow, snoozeMinutes, ca.Sound, ca.Image));
                }
            } 
            catch { }
            
        }

        
        //Get next alarm time
        CAlarm GetFirstAlarm()  {
            // Returns null when there are no alarms; FirstAlarm exposes the same value.
            CAlarm alarm = null;
            
            if (alarms.Count>0) {
                alarm = (CAlarm)alarms[0];
            }
            return alarm;
        }
        
        public CAlarm FirstAlarm {
            get {  return GetFirstAlarm() ; }
        }
    }
}
