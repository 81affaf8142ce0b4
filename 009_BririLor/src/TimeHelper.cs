/*
 * Converts between DateTime values and milliseconds since the Unix epoch.
 * FromMillisecondsSinceUnixEpoch returns local time, while FromMilliseconds stays in UTC; for
 * example, 86400000 gives one day after the epoch.
 */
using System;

namespace BririLor
    {
        public static class TimeHelper
        {
            private static readonly DateTime UnixEpoch =
                new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            public static DateTime FromMillisecondsSinceUnixEpoch(long milliseconds)
            {
                
                var _time = TimeHelper.UnixEpoch;
                _time = _time.AddMilliseconds((double)milliseconds);
                
                return _time.ToLocalTime();
            }

            public static DateTime FromMilliseconds(long milliseconds)
            {
                return UnixEpoch.AddMilliseconds((double)milliseconds);
            }

            public static long TimeInMillis
            {
                get
                {
                    return (long)(DateTime.UtcNow - TimeHelper.UnixEpoch).TotalMilliseconds;
                }
            }
            public static long getTimeInMillis(DateTime dt)
            {
                // Local values are converted first. Unspecified values are taken as UTC because
                // subtraction ignores Kind, and the cast drops fractional milliseconds.
                if (dt.Kind == DateTimeKind.Local) dt = dt.ToUniversalTime();
                return (long)(dt - UnixEpoch).TotalMilliseconds;
            }
        }
    }
