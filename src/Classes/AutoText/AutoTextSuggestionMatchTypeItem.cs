using TalvoVik.Languages;
using System;
using System.Collections.Generic;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// A pick-list item for match type: it holds the enum value plus its localised label, and is
    /// bound through ValueMember and DisplayMember.
    /// </summary>
    public class AutoTextSuggestionMatchTypeItem
    {
        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        public const AutoTextSuggestions.MatchTypes DefaultValue = AutoTextSuggestions.MatchTypes.Both;
        public const AutoTextSuggestions.MatchTypes DefaultValueForCatalogEntries = AutoTextSuggestions.MatchTypes.Both;

        public AutoTextSuggestions.MatchTypes Value { get; set; }
        public string Display { get; set; }

        /// <summary>
        /// If includeInherited is false, the Inherited choice is left out, so the list only has
        /// concrete types.
        /// </summary>
        public static List<AutoTextSuggestionMatchTypeItem> GetValues(bool includeInherited)
        {
            var types = new List<AutoTextSuggestionMatchTypeItem>();

            foreach (AutoTextSuggestions.MatchTypes mt in Enum.GetValues(typeof(AutoTextSuggestions.MatchTypes)))
            {
                if (mt != AutoTextSuggestions.MatchTypes.Inherited || includeInherited)
                {
                    types.Add(new AutoTextSuggestionMatchTypeItem
                    {
                        Value = mt,
                        Display = GetDescription(mt)
                    });
                }
            }

            return types;
        }

        /// <summary>
        /// Always lists every value, and shows on the Inherited item where its value comes from and
        /// what that value is, for example Name "Group"  =&gt;  Content.
        /// </summary>
        public static List<AutoTextSuggestionMatchTypeItem> GetValues(AutoTextSuggestions.MatchTypes inheritedMatchType, string inheritedFrom)
        {
            var inheritedFromStr = " \"" + inheritedFrom + "\"  =>  " + GetDescription(inheritedMatchType);

            var values = new List<AutoTextSuggestionMatchTypeItem>();

            foreach (AutoTextSuggestions.MatchTypes mt in Enum.GetValues(typeof(AutoTextSuggestions.MatchTypes)))
            {
                if (mt == AutoTextSuggestions.MatchTypes.Inherited)
                {
                    values.Add(new AutoTextSuggestionMatchTypeItem
                    {
                        Value = mt,
                        Display = GetDescription(mt) + inheritedFromStr
                    });
                }
                else
                {
                    values.Add(new AutoTextSuggestionMatchTypeItem
                    {
                        Value = mt,
                        Display = GetDescription(mt)
                    });
                }
            }

            return values;
        }

        /// <summary>
        /// A value with no case here gets an empty label.
        /// </summary>
        private static string GetDescription(AutoTextSuggestions.MatchTypes matchType)
        {
            switch (matchType)
            {
                case AutoTextSuggestions.MatchTypes.Both:
                    return GlobalStrings.NameOderInhalt;
                case AutoTextSuggestions.MatchTypes.Content:
                    return GlobalStrings.Inhalt;
                case AutoTextSuggestions.MatchTypes.Name:
                    return GlobalStrings.Name;
                case AutoTextSuggestions.MatchTypes.Inherited:
                    return GlobalStrings.WieGruppe;
                default:
                    return "";
            }
        }
    }
}
