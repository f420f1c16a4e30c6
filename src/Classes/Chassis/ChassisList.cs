/*
 * A list of chassis entries, with a shortcut that builds an entry from a name and its sub chassis
 * names.
 */
using System.Collections.Generic;

namespace ElveBex.Classes.Chassis
{
    public class ChassisList : List<ChassisListItem>
    {
        public void Add(string name, List<string> subChassis)
        {
            Add(new ChassisListItem(name, subChassis));
        }
    }
}
