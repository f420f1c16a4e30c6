/*
 * Turns either a binary record or one disassembled text line into the matching DatenField
 * subclass. Both overloads look up the identifier in the definitions and fetch its data format.
 * They then build a class name from the identifier name and the stripped format and create that
 * class through reflection. The argument types decide which of the subclass's two constructors
 * runs.
 */
using System;

namespace ElveBex.Classes.Daten.Fields
{
    public class DatenFieldBuilder
    {
        public static DatenField BuildField(byte[] bytes, Definitions.DatenDefinitions definitions)
        {
            var key = BitConverter.ToUInt16(bytes, 1);
            if (!definitions.Contains(key))
                throw new Exception(
                    $"Identifier \"{key:X4}\" not found in list of definitions. Not a valid DATEN file.");

            var idName = (Definitions.ID_NAME)definitions[key];
            var dataFormat = definitions.GetDefinitionDataFormat(idName);
            if (dataFormat == null)
                throw new Exception($"No data format specified for identifier \"{idName.Name}\".");

            // For identifier name DATUM with stripped format S, this yields
            // ElveBex.Classes.Daten.Fields.DATUM_S. A null result means no class exists for that
            // pair.
            var type = Type.GetType(
                $"{typeof(DatenField).Namespace}.{idName.Name}_{dataFormat.DataFormatStripped}"
            );
            if (type == null)
                throw new Exception($"Identifier \"{idName.Name}\" with data format \"{dataFormat.DataFormat}\" not supported.");

            // Passing a byte[] selects the subclass's (ushort, byte[]) constructor, which parses
            // the whole record from the raw bytes itself.
            return (DatenField)Activator.CreateInstance(type, new object[] { idName.Id, bytes });
        }

        public static DatenField BuildField(string line, Definitions.DatenDefinitions definitions)
        {
            // Splits at the first colon only, so the value part may itself contain colons.
            var split = line.Split(new char[] { ':' }, 2);
            if (split.Length != 2)
                throw new Exception("Invalid syntax. Not a valid disassembled DATEN file.");

            var name = split[0].TrimEnd();
            if (!definitions.Contains(name))
                throw new Exception(
                    $"Identifier \"{name}\" not found in list of definitions. Not a valid disassembled DATEN file.");

            var idName = (Definitions.ID_NAME)definitions[name];
            var dataFormat = definitions.GetDefinitionDataFormat(idName);
            if (dataFormat == null)
                throw new Exception($"No data format specified for identifier \"{idName.Name}\".");

            var type = Type.GetType(
                $"{typeof(DatenField).Namespace}.{idName.Name}_{dataFormat.DataFormatStripped}"
            );
            if (type == null)
                throw new Exception($"Identifier \"{idName.Name}\" with data format \"{dataFormat.DataFormat}\" not supported.");

            // Everything after the first // is dropped as a comment, and the rest is split on
            // spaces. For example, "GRUPPEN_BEZ : A 1 // x" gives the tokens A and 1, so each
            // value must be one space-free token.
            var data = split[1].Split(new string[] { "//" }, 2, StringSplitOptions.None)[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return (DatenField)Activator.CreateInstance(type, new object[] { idName.Id, data });
        }
    }
}
