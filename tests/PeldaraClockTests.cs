/*
 * Tests the alarm clock's list: adding keeps alarms sorted and one per minute, expired ones are
 * cleared, minutes to an alarm round up, and snoozing a ringing alarm schedules a copy. Minutes
 * reduces each alarm to hour × 60 + minute so lists compare as plain numbers.
 */
using System;
using System.Linq;
using Peldara.Clock;
using Xunit;

public class PeldaraClockTests
{
    private static readonly DateTime Morning = new DateTime(2026, 3, 2, 7, 28, 40);

    private static int[] Minutes(CClock clock)
    {
        return clock.AlarmList.Cast<CAlarm>().Select(a => a.Hour * 60 + a.Minute).ToArray();
    }

    [Fact]
    public void AddAlarmKeepsEarliestFirstAndReplacesTheSameMinute()
    {
        var clock = new CClock();
        clock.AddAlarm(new CAlarm(Morning.AddMinutes(30), "late.wav", null));
        clock.AddAlarm(new CAlarm(Morning.AddMinutes(2), "early.wav", null));
        clock.AddAlarm(new CAlarm(Morning.AddMinutes(10), "middle.wav", null));
        clock.AddAlarm(new CAlarm(Morning.AddMinutes(10).AddSeconds(5), "again.wav", null));

        // From 7:28:40, +30, +2 and +10 minutes give 478, 450 and 458; the alarm at 7:38:45 falls
        // in the same minute as 7:38:40 and replaces it, so its sound is the one kept.
        Assert.Equal(new[] { 450, 458, 478 }, Minutes(clock));
        Assert.Equal("early.wav", clock.FirstAlarm.Sound);
        Assert.Equal("again.wav", ((CAlarm)clock.AlarmList[1]).Sound);
    }

    [Fact]
    public void MinutesToAlarmRoundsAPartMinuteUp()
    {
        // 7:28:40 to 7:30:00 is 80 seconds, 1.33 minutes, which rounds up to 2; a day later adds
        // 1440.
        Assert.Equal(2, new CAlarm(new DateTime(2026, 3, 2, 7, 30, 0), null, null).MinutesToAlarm(Morning));
        Assert.Equal(24 * 60 + 2, new CAlarm(new DateTime(2026, 3, 3, 7, 30, 0), null, null).MinutesToAlarm(Morning));
    }

    [Fact]
    public void ClearExpiredAlarmsRemovesUpToTheCurrentMinute()
    {
        var clock = new CClock();
        foreach (int minutes in new[] { -24 * 60, -61, 0, 1, 24 * 60 })
            clock.AddAlarm(new CAlarm(Morning, minutes, null, null));

        clock.ClearExpiredAlarms(Morning);

        // Offsets -1440, -61 and 0 minutes are at or before the current minute and go; +1 becomes
        // 7:29 (449) and +1440 becomes 7:28 the next day (448), which sorts after it by date.
        Assert.Equal(new[] { 449, 448 }, Minutes(clock));
        Assert.Equal(Morning.Date.AddDays(1), ((CAlarm)clock.AlarmList[1]).Date);
    }

    [Fact]
    public void SnoozeStopsTheRingAndAddsAnAlarmWithTheSameSoundAndImage()
    {
        string wav = System.IO.Path.GetTempFileName();
        using (var writer = new System.IO.BinaryWriter(System.IO.File.Create(wav)))
        {
            writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            // A minimal mono 8-bit WAV file, so SoundAlarm has a real sound to play.
            writer.Write(36 + 800);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16); writer.Write((short)1); writer.Write((short)1);
            writer.Write(8000); writer.Write(8000); writer.Write((short)1); writer.Write((short)8);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            writer.Write(800); writer.Write(new byte[800]);
        }
        var clock = new CClock();
        clock.AddAlarm(new CAlarm(Morning, wav, "ring.png"));

        clock.SoundAlarm();
        Assert.True(clock.AlarmActivated);
        DateTime before = DateTime.Now;
        clock.EndAlarm(5);

        Assert.False(clock.AlarmActivated);
        CAlarm snooze = (CAlarm)clock.AlarmList[clock.AlarmList.Count - 1];
        Assert.Equal(2, clock.AlarmList.Count);
        // Five minutes from just before EndAlarm, rounded up, is 5 or 6.
        Assert.InRange(snooze.MinutesToAlarm(before), 5, 6);
        Assert.Equal(wav, snooze.Sound);
        Assert.Equal("ring.png", snooze.Image);
    }
}
