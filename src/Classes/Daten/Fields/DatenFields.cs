/*
 * List of fields whose MaxIdentifier gives the largest SWT_EINTRAG_WS Identifier; other fields and
 * an empty list count as 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
    public class DatenFields : List<DatenField> {
        public UInt16 MaxIdentifier() {
            return Count == 0 ? (ushort) 0 : this.Max(item => item is SWT_EINTRAG_WS ? ((SWT_EINTRAG_WS) item).Identifier : (ushort) 0);
        }
    }
}
