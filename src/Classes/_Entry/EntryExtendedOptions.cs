namespace TalvoVik.Classes._Entry
{
    using AutoTextSuggestions = AutoText.AutoTextSuggestions;

    // Klasse für die erweiterten Einträge-Einstellungen
    // Die Werte müssen Entry auch zur verfügung stehen, da es sonst 
    // für Gruppen nicht verfügbar wäre
    public class EntryExtendedOptions
    {
        /// <summary>
        /// The defaults here match the group-level values from the static helpers below, except
        /// MatchType, which uses the catalogue value Both.
        /// </summary>
        public AutoTextSuggestions.UsagePermission UsagePermission { get; set; } = AutoTextSuggestions.UsagePermission.Inherited;

        public AutoTextSuggestions.MatchTypes MatchType { get; set; } = AutoTextSuggestions.MatchTypes.Both;

        public AutoTextSuggestions.StartIndexTypes StartIndexType { get; set; } = AutoTextSuggestions.StartIndexTypes.Inherited;

        public int MatchStartIndex { get; set; } = 1;

        /// <summary>
        /// Catalogues are the root, so they get concrete values. Every other entry type inherits
        /// from its parent.
        /// </summary>
        public static AutoTextSuggestions.UsagePermission GetDefaultUsagePermission(Entry.Entries entryType)
        {
            return entryType == Entry.Entries.Catalogue 
                ? AutoTextSuggestions.UsagePermission.Yes 
                : AutoTextSuggestions.UsagePermission.Inherited;
        }

        public static AutoTextSuggestions.MatchTypes GetDefaultMatchType(Entry.Entries entryType)
        {
            return entryType == Entry.Entries.Catalogue 
                ? AutoTextSuggestions.MatchTypes.Both 
                : AutoTextSuggestions.MatchTypes.Inherited;
        }

        public static AutoTextSuggestions.StartIndexTypes GetDefaultStartIndexType(Entry.Entries entryType)
        {
            return entryType == Entry.Entries.Catalogue 
                ? AutoTextSuggestions.StartIndexTypes.Custom 
                : AutoTextSuggestions.StartIndexTypes.Inherited;
        }
    }
}
