using TalvoVik.Languages;
using System;
using System.Collections.Generic;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// A pick-list item for the start index type. Single entries default to Inherited, while
    /// catalogue entries default to Custom.
    /// </summary>
    class AutoTextSuggestionStartIndexTypeItem
    {
        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        public const AutoTextSuggestions.StartIndexTypes DefaultValue = AutoTextSuggestions.StartIndexTypes.Inherited;
        public const AutoTextSuggestions.StartIndexTypes DefaultValueForCatalogEntries = AutoTextSuggestions.StartIndexTypes.Custom;

        public AutoTextSuggestions.StartIndexTypes Value { get; set; }
        public string Display { get; set; }

        public static List<AutoTextSuggestionStartIndexTypeItem> GetValues(bool includeInherited)
        {
            var types = new List<AutoTextSuggestionStartIndexTypeItem>();

            foreach (AutoTextSuggestions.StartIndexTypes st in Enum.GetValues(typeof(AutoTextSuggestions.StartIndexTypes)))
            {
                if (st != AutoTextSuggestions.StartIndexTypes.Inherited || includeInherited)
                {
                    types.Add(new AutoTextSuggestionStartIndexTypeItem
                    {
                        Value = st,
                        Display = GetDescription(st)
                    });
                }
            }

            return types;
        }

        /// <summary>
        /// The Inherited label shows the group name and the start index number it inherits.
        /// </summary>
        public static List<AutoTextSuggestionStartIndexTypeItem> GetValues(int startIndex, string inheritedFrom)
        {
            var inheritedFromStr = $" \"{inheritedFrom}\"  =>  {startIndex}";

            var values = new List<AutoTextSuggestionStartIndexTypeItem>();

            foreach (AutoTextSuggestions.StartIndexTypes st in Enum.GetValues(typeof(AutoTextSuggestions.StartIndexTypes)))
            {
                if (st == AutoTextSuggestions.StartIndexTypes.Inherited)
                {
                    values.Add(new AutoTextSuggestionStartIndexTypeItem
                    {
                        Value = st,
                        Display = GetDescription(st) + inheritedFromStr
                    });
                }
                else
                {
                    values.Add(new AutoTextSuggestionStartIndexTypeItem
                    {
                        Value = st,
                        Display = GetDescription(st)
                    });
                }
            }

            return values;
        }

        /// <summary>
        /// A value with no case here gets an empty label.
        /// </summary>
        private static string GetDescription(AutoTextSuggestions.StartIndexTypes startIndexType)
        {
            switch (startIndexType)
            {
                case AutoTextSuggestions.StartIndexTypes.Custom:
                    return GlobalStrings.Benutzerdefiniert;
                case AutoTextSuggestions.StartIndexTypes.Inherited:
                    return GlobalStrings.WieGruppe;
                default:
                    return "";
            }
        }
    }
}
