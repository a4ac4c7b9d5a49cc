using System.Collections.Generic;

namespace TalvoVik.Classes.Import
{
    // Klasse für eine Spaltenzuordnung
    public class ColumnItem
    {
        public enum Columns
        {
            Name,
            Comment,
            TextShortCut,
            Content,
            Group
        }

        public Columns Column { get; set; }

        public int Index { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Combines column and index. For example, Group at index 2 gives "Group2".
        /// </summary>
        public string GetId()
        {
            return this.Column.ToString() + this.Index.ToString();
        }

        // Erstellt eine stille Kopie von dem Objekt
        public ColumnItem ShallowCopy()
        {
            return (ColumnItem)this.MemberwiseClone();
        }

        // Klont die Objekte in der Listbox
        public static List<ColumnItem> CloneList(List<ColumnItem> listToClone)
        {
            // The list is new, but each item is only a shallow copy.
            var result = new List<ColumnItem>();
            listToClone.ForEach(c => result.Add(c.ShallowCopy()));
            return result;
        }
    }
}
