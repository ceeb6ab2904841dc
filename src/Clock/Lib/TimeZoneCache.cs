/*
 * Looks up system time zones by exact display name and caches each match in a dictionary, so a
 * repeated lookup skips the linear scan.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Clock.Lib
{
    public static class TimeZoneCache
    {
        static TimeZoneCache()
        {
            _allZones = TimeZoneInfo.GetSystemTimeZones();
            _timeZones = new Dictionary<string, TimeZoneInfo>();
        }

        private static Dictionary<string, TimeZoneInfo> _timeZones;
        private static ReadOnlyCollection<TimeZoneInfo> _allZones;

        public static TimeZoneInfo GetTimeZoneFromDisplayName(string name)
        {
            if (_timeZones.ContainsKey(name))
                return _timeZones[name];

            foreach (TimeZoneInfo t in _allZones)
            {
                if (t.DisplayName == name)
                {
                    _timeZones[name] = t;
                    return t;
                }
            }
            // Misses are not cached, so an unknown name rescans every zone on each call and
            // returns null.
            return null;
        }       
    }
}
