namespace TalvoVik.Classes._Entry
{
    /// <summary>
    /// Holds what was found for one abbreviation match, together with the catalogue it came from.
    /// </summary>
    public class AutoTextMatchInfo
    {
        public CatalogueInfo CatalogueInfo { get; set; }
        
        public Entry Entry { get; set; }

        public string OriginalTextShortcut { get; set; }

        public string Suffix { get; set; }

        public string[] EntryPathParts { get; set; }

        public string DisplayName { get; set; }
    }
}
