using System;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Ties a property to a tblObjects column and marks whether it belongs to partial or only to
    /// complete reads.
    /// </summary>
    internal class DbFieldAttribute : Attribute
    {
        public Extent Completeness { get; set; }
        public string FieldName { get; set; }

        public DbFieldAttribute(string fieldName, Extent completeness)
        {
            FieldName = fieldName;
            Completeness = completeness;
        }
    }
}
