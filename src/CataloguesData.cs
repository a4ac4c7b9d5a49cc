using System.Collections.Generic;

namespace TalvoVik
{
    /// <summary>
    /// The shape of Catalogues.json: only the list of catalogues.
    /// </summary>
    class CataloguesData
    {
        public const string FileName = "Catalogues.json";

        public List<CatalogueInfo> List { get; set; }

        public CataloguesData()
        {
            List = new List<CatalogueInfo>();
        }
    }
}
