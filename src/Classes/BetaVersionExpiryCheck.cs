/*
 * Refuses to run a build more than 60 days old. The constructor first scans the command-line
 * arguments and returns early on a /nolimits or -nolimits switch, in any letter case. Otherwise it
 * compares the current time with the link timestamp read from the calling assembly's PE header,
 * and throws when the gap is too large.
 */
using System;
using System.IO;
using System.Reflection;

namespace ElveBex.Classes
{
    public class BetaVersionExpiryCheck
    {


        public BetaVersionExpiryCheck(string[] args)
        {
            foreach (var arg in args)
            {
                if (arg.Length > 1)
                    if ((arg[0] == '/') || (arg[0] == '-'))
                        if (arg.Substring(1, arg.Length - 1).ToLowerInvariant() == "nolimits")
                            return;
            }
            // TimeSpan.Days counts whole days, so the check fires from day 61 on; the thrown
            // exception carries no message.
            if (DateTime.Now.Subtract(GetAssemblyCompilationTimestamp()).Days > 60)
                throw new Exception();
        }

        private DateTime GetAssemblyCompilationTimestamp()
        {
            var assemblyPath = Assembly.GetCallingAssembly().Location;
            var buffer = new byte[2048];

            using (Stream fileStream = new FileStream(assemblyPath, FileMode.Open, FileAccess.Read))
            {
                fileStream.Read(buffer, 0, 2048);
            }

            // Offset 60 holds the PE header position, and the COFF timestamp, in seconds since
            // 1970, sits 8 bytes past it.
            var headerOffset = BitConverter.ToInt32(buffer, 60);
            var secondsSince1970 = BitConverter.ToInt32(buffer, headerOffset + 8);
            var timestamp = new DateTime(1970, 1, 1, 0, 0, 0);
            timestamp = timestamp.AddSeconds(secondsSince1970);
            timestamp = timestamp.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(timestamp).Hours);
            return timestamp;
        }        
    }
}
