using System.Collections.Generic;

namespace TalvoVik.Classes.Import
{
    /// <summary>
    /// Options for one CSV import. TotalImported holds the number of imported rows.
    /// </summary>
    public class CSVSettings
    {
        public string FileName { get; set; }

        public char Delimiter { get; set; }

        public bool FirstRowContainsCaptions { get; set; }

        public List<ColumnItem> ColumnItems { get; set; }

        public int TotalImported { get; set; }
    }
}
