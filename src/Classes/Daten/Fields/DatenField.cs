/*
 * Abstract base for one data field: a 16-bit Id plus text and byte forms that subclasses supply.
 * Unless a subclass overrides them, the ToString overloads that take keyword lists, a ZstList and
 * an AtList fall back step by step to plain ToString.
 */
using System;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten.Fields {
    public abstract class DatenField {
        public UInt16 Id { get; }
        public abstract string IdName { get; }

        protected DatenField(UInt16 id) {
            Id = id;
        }
        public virtual string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList) {
            return ToString();
        }
        public virtual string ToString(KeywordList fswList, KeywordList pswList, KeywordList aswList, ZstList zstList, AtList atList) {
            return ToString(fswList, pswList, aswList);
        }
        public abstract override string ToString();
        public abstract byte[] ToBytes();
    }
}
