using TalvoVik.Classes._General;
using System;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.Classes.Import
{
    /// <summary>
    /// Shared base for importers. It adds groups and snippets to one catalogue.
    /// </summary>
    public class BaseImporter
    {
        protected CatalogueInfo CatalogueInfo { get; set; }

        protected int ParentId { get; set; }

        /// <summary>
        /// When the catalogue cannot be added, CatalogueInfo stays null and the later Add methods
        /// cannot be used.
        /// </summary>
        public BaseImporter(string catalogueFileName, bool createNew)
        {
            if (!Catalogues.Instance.TryAddLocalCatalogue(catalogueFileName, createNew, false))
                return;

            // Looks the catalogue up by database file name, ignoring case.
            this.CatalogueInfo = Catalogues.Instance.List.Where(c => c.DBInfo.Database.Equals(catalogueFileName, StringComparison.CurrentCultureIgnoreCase)).
                                                         FirstOrDefault();

            if (this.CatalogueInfo == null)
            {
                MessageBox.Show(Languages.GlobalStrings.FehlerBeimAnlegenDerKatalogdatei + "!",
                                Languages.GlobalStrings.Fehler,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public BaseImporter(CatalogueInfo catalogueInfo, int parentId)
        {
            this.CatalogueInfo = catalogueInfo;
            this.ParentId = parentId;
        }

        /// <summary>
        /// Reuses an existing group of the same name under the parent, so repeated imports do not
        /// duplicate groups. Returns null when the group could not be created.
        /// </summary>
        protected Entry AddGroupEntry(int parentId, string name)
        {
            // Schauen, ob diese Gruppe schon vorhanden ist
            Entry entry = this.CatalogueInfo.Cache.ReadEntryByName(parentId, name);
            if (entry != null) return entry;           

            // Gruppe anlegen
            try
            {
                entry = new Entry(parentId, Entry.Entries.Group);
                entry = this.CatalogueInfo.DB.CreateEntry(entry, false);
                // The new row is committed before its name is written with UpdateEntry.
                SavePointManager.Instance.CommitTransaction();
                if (entry == null)
                    return null;
                entry.Description = name;
                if (!this.CatalogueInfo.DB.UpdateEntry(entry))
                    entry = null;
            }
            catch (Exception ex)
            {
                // Failures are logged, and null is returned.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                entry = null;
            }

            return entry;
        }

        /// <summary>
        /// Creates the snippet, or overwrites an existing one of the same name under the parent.
        /// Returns null when it could not be saved.
        /// </summary>
        protected Entry AddEntry(int parentId, string name, string content, string comment, string textShortCut)
        {
            Entry entry = this.CatalogueInfo.Cache.ReadEntryByName(parentId, name);
            try
            {
                if (entry == null)
                {                    
                    entry = new Entry(parentId, Entry.Entries.AutoText);
                    entry = this.CatalogueInfo.DB.CreateEntry(entry, false);
                    SavePointManager.Instance.CommitTransaction();
                    if (entry == null)
                        return null;
                }
                else
                {
                    // Rereads the full record by id before changing it.
                    entry = this.CatalogueInfo.DB.ReadEntryById(entry.Id);
                }

                entry.Description = name;
                entry.Content = Content.CreateFromPlainText(content);
                // A null comment or shortcut is stored as an empty string.
                entry.EntryComment = comment == null ? "" : comment;
                entry.AutoText = textShortCut == null ? "" : textShortCut;
                
                if (!this.CatalogueInfo.DB.UpdateEntry(entry))
                    entry = null;
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                entry = null;
            }

            return entry;
        }
    }
}
