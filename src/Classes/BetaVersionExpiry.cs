/*
 * Decides whether the program may run: a "/nolimits" argument passes at once, otherwise the
 * assembly's build time, read from the linker timestamp in its PE header, must be at most 365 days
 * old.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ElveBex.Classes
{
    public class BetaVersionExpiry
    {
        public static bool Check(IEnumerable<string> args)
        {
            foreach (var arg in args)
            {
                // Matching ignores case after the slash, so "/NoLimits" passes, while a bare "/"
                // fails the length test and is skipped.
                if (arg.Length >= 2 && arg[0] == '/' && arg.Substring(1, arg.Length - 1).ToLowerInvariant() == "nolimits")
                {
                    return true;
                }
            }

            return DateTime.Now.Subtract(GetAssemblyCompilationTimestamp()).Days <= 365;
        }

        private static DateTime GetAssemblyCompilationTimestamp()
        {
            var filePath = Assembly.GetCallingAssembly().Location;
            const int cPeHeaderOffset = 60;
            const int cLinkerTimestampOffset = 8;

            var fileData = new byte[2048];

            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                stream.Read(fileData, 0, 2048);

            var headerPos = BitConverter.ToInt32(fileData, cPeHeaderOffset);
            // Byte 60 holds the PE header position, and the timestamp sits 8 bytes past it,
            // counted in seconds from the Unix epoch.
            var secondsSince1970 = BitConverter.ToInt32(fileData, headerPos + cLinkerTimestampOffset);

            var start = new DateTime(1970, 1, 1, 0, 0, 0); 

            start = start.AddSeconds(secondsSince1970);
            // Only the whole hours of the local UTC offset are added, so a +05:30 zone shifts the
            // time by 5 hours.
            start = start.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(start).Hours);

            return start;
        }
    }
}
