using TalvoVik.Languages;
using System;
using System.Collections.Generic;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// A pick-list item for the usage permission. Single entries default to Inherited, while
    /// catalogue entries default to Yes.
    /// </summary>
    class AutoTextSuggestionPermissionItem
    {
        public const string ValueMember = "Value";
        public const string DisplayMember = "Display";

        public const AutoTextSuggestions.UsagePermission DefaultValue = AutoTextSuggestions.UsagePermission.Inherited;
        public const AutoTextSuggestions.UsagePermission DefaultValueForCatalogEntries = AutoTextSuggestions.UsagePermission.Yes;

        public AutoTextSuggestions.UsagePermission Value { get; set; }
        public string Display { get; set; }

        /// <summary>
        /// If includeInherited is false, only Yes and No are offered.
        /// </summary>
        public static List<AutoTextSuggestionPermissionItem> GetValues(bool includeInherited)
        {
            var permissions = new List<AutoTextSuggestionPermissionItem>();

            foreach (AutoTextSuggestions.UsagePermission up in Enum.GetValues(typeof(AutoTextSuggestions.UsagePermission)))
            {
                if (up != AutoTextSuggestions.UsagePermission.Inherited || includeInherited)
                {
                    permissions.Add(new AutoTextSuggestionPermissionItem
                    {
                        Value = up,
                        Display = GetDescription(up)
                    });
                }
            }

            return permissions;
        }

        /// <summary>
        /// Always lists every value, and adds the group name and the resolved permission to the
        /// label of the Inherited item.
        /// </summary>
        public static List<AutoTextSuggestionPermissionItem> GetValues(AutoTextSuggestions.UsagePermission inheritedUsagePermission, string inheritedFrom)
        {
            var inheritedFromStr = " \"" + inheritedFrom + "\"  =>  " + GetDescription(inheritedUsagePermission);

            var values = new List<AutoTextSuggestionPermissionItem>();

            foreach (AutoTextSuggestions.UsagePermission up in Enum.GetValues(typeof(AutoTextSuggestions.UsagePermission)))
            {
                if (up == AutoTextSuggestions.UsagePermission.Inherited)
                {
                    values.Add(new AutoTextSuggestionPermissionItem
                    {
                        Value = up,
                        Display = GetDescription(up) + inheritedFromStr
                    });
                }
                else
                {
                    values.Add(new AutoTextSuggestionPermissionItem
                    {
                        Value = up,
                        Display = GetDescription(up)
                    });
                }
            }

            return values;
        }

        /// <summary>
        /// A value with no case here gets an empty label.
        /// </summary>
        private static string GetDescription(AutoTextSuggestions.UsagePermission permission)
        {
            switch (permission)
            {
                case AutoTextSuggestions.UsagePermission.Yes:
                    return GlobalStrings.Ja;
                case AutoTextSuggestions.UsagePermission.No:
                    return GlobalStrings.Nein;
                case AutoTextSuggestions.UsagePermission.Inherited:
                    return GlobalStrings.WieGruppe;
                default:
                    return "";
            }
        }
    }
}
