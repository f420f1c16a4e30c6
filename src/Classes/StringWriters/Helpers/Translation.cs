/*
 * Looks up a keyword's translation and sets its case by list type: upper case for Fsw and Asw,
 * lower case for Psw, and unchanged for any other type.
 */
using System;

using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Translations;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Daten.Fields;

namespace ElveBex.Classes.StringWriters.Helpers
{
    public struct Translation
    {
        #region ToString
        public static string ToString(bool show, string value)
        {
            return show ? value : string.Empty;
        }

        public static string ToString(TranslationList translationLst, string value, ListWriter.KeywordListTypes keywordListType)
        {
            return ToString(translationLst[value], keywordListType);
        }

        /// <summary>
        /// The short list acts as a cache in front of the full list. A null from it counts as a
        /// miss, and the full-list result is then added to it. Because the full list returns an
        /// empty string for unknown keywords, misses are cached as empty strings too.
        /// </summary>
        public static string ToString(TranslationShortList translationShortList, TranslationList translationList, string value, ListWriter.KeywordListTypes keywordListType)
        {
            string translation = translationShortList[value];
            if (translation == null)
            {
                translation = translationList[value];
                translationShortList.Add(value, translation);
            }
            return ToString(translation, keywordListType);
        }

        private static string ToString(string translation, ListWriter.KeywordListTypes keywordListType)
        {
            switch (keywordListType)
            {
                case ListWriter.KeywordListTypes.Fsw:
                    return translation.ToUpperInvariant();
                case ListWriter.KeywordListTypes.Psw:
                    return translation.ToLowerInvariant();
                case ListWriter.KeywordListTypes.Asw:
                    return translation.ToUpperInvariant();
                default:
                    return translation;
            }
        }
        #endregion
    }
}
