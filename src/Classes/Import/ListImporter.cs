using TalvoVik.Classes._General;
using TalvoVik.Languages;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TalvoVik.Classes.Import
{
    public class ListImporter : BaseImporter
    {
        #region Constructor
        public ListImporter(CatalogueInfo catalogueInfo, int parentId) : base(catalogueInfo, parentId)
        { }
        #endregion

        #region Public
        public bool Import(string fileName, out int totalImported)
        {
            totalImported = 0;
            try
            {
                var lines = File.ReadAllLines(fileName, Encoding.Default);
                foreach (var line in lines.Where(l => !string.IsNullOrWhiteSpace(l)))
                {
                    // The whole line serves as both name and content.
                    if (AddEntry(ParentId, line, line, null, null) != null)
                        totalImported++;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(GlobalStrings.FehlerBeimImport + ": " + ex.Message);
            } // try
            // Runs even after a failure, so entries added before the exception reach the cache.
            CatalogueInfo.Cache.UpdateDict(null);
            // True if any entry was added, even when the import then failed.
            return totalImported > 0;
        }
        #endregion
    }
}
