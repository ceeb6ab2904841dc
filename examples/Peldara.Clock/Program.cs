/*
 * Builds four CClock alarms from one captured now, then prints the list through Show before and
 * after each step. Every call, including ClearExpiredAlarms, gets that same now rather than the
 * current time.
 */
using System;
using System.Threading;
using Peldara.Clock;

// Adds a few alarms, lists them, clears the expired ones, rings the first and snoozes it.
// Usage: Peldara.Clock.Example [file.wav]
static class Program
{
    static void Main(string[] args)
    {
        // Only the first argument is read; with none, sound is null and Show prints it as "(no
        // sound)".
        string sound = args.Length > 0 ? args[0] : null;
        DateTime now = DateTime.Now;
        var clock = new CClock();
        clock.AddAlarm(new CAlarm(now, 90, sound, null));
        clock.AddAlarm(new CAlarm(now, -30, sound, null));
        clock.AddAlarm(new CAlarm(now, 1, sound, null));
        clock.AddAlarm(new CAlarm(now, 15, sound, null));
        Show(clock, "Alarms:");
        Console.WriteLine("Minutes to the first: " + clock.FirstAlarm.MinutesToAlarm(now));

        clock.ClearExpiredAlarms(now);
        Show(clock, "After clearing the expired ones:");

        Console.WriteLine("Ringing the first alarm for 3 seconds...");
        clock.SoundAlarm();
        Thread.Sleep(3000);
        // EndAlarm comes 3000 ms after SoundAlarm, matching the message printed above.
        clock.EndAlarm(5);
        Show(clock, "Snoozed for 5 minutes:");
    }

    static void Show(CClock clock, string title)
    {
        Console.WriteLine(title);
        foreach (CAlarm alarm in clock.AlarmList)
            Console.WriteLine("  {0:d} {1:00}:{2:00}  {3}", alarm.Date, alarm.Hour, alarm.Minute, alarm.Sound ?? "(no sound)");
    }
}
