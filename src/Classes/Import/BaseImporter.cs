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
        /// duplicate groups.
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
                entry.Description = name;
                this.CatalogueInfo.DB.UpdateEntry(entry);
            }
            catch (Exception ex)
            {
                // Failures are only logged. The returned entry may be null or unsaved.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return entry;
        }

        /// <summary>
        /// Creates the snippet, or overwrites an existing one of the same name under the parent.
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
                
                this.CatalogueInfo.DB.UpdateEntry(entry);
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
            }

            return entry;
        }
    }
}
