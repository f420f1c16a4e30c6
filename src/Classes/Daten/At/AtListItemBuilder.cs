/*
 * Turns one text line into an AtListItem. A regex pulls out a one-letter type, an identifier, an
 * optional V/N date and the text after "//", and the type letter then picks the item class. Types
 * A and Z drop the date, and any line that does not match gives null.
 */
using System.Text.RegularExpressions;

namespace ElveBex.Classes.Daten.At {
    public class AtListItemBuilder {
        public static AtListItem BuildListItem(string line) {
            // Example: "K #1A2B V0420 x //note" gives type K, identifier 1A2B, date V0420 and
            // comment "note". A line without "//" does not match.
            var regex = new Regex("^(?<type>A|E|H|K|W|Z) #?(?<identifier>[0-9A-Z]+) +(?<date>(N|V)[0-9]{4})? .*?//(?<comment>.+)$");
            var match = regex.Match(line);
            if (!match.Success) {
                return null;
            }
            var type = match.Groups["type"].Value;
            var identifier = match.Groups["identifier"].Value;
            var date = match.Groups["date"].Value;
            var comment = match.Groups["comment"].Value;
            switch (type) {
                case "A":
                    return new ZEITALT_SSW(identifier, comment);
                case "E":
                    return new ERGAENZUNG_SSSW(identifier, date, comment);
                case "H":
                    return new HISTORIE_SSSW(identifier, date, comment);
                case "K":
                    return new KUNDENDIENST_SSSW(identifier, date, comment);
                case "W":
                    return new BESTELLUNG_SSSW(identifier, date, comment);
                case "Z":
                    return new ZEIT_SSW(identifier, comment);
            }
            return null;
        }
    }
}
