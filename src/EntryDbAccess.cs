using TalvoVik.Classes;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using TalvoVik.Classes._General;
using System.Security.Principal;
using System.Data.Common;
using System.Data;

namespace TalvoVik
{
    /// <summary>
    /// Reads and writes rows of tblEntries in the catalogue's database. Each call either opens its
    /// own connection or runs on the transaction held by SavePointManager.
    /// </summary>
    public class EntryDbAccess
    {
        CatalogueInfo _catalogueInfo = null;
        public EntryDbAccess(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
        }

        public Entry ReadEntryById(Int32 id, FbTransaction transaction = null)
        {
            // The id is an int, so only a number can end up in the SQL text.
            string cmdText = $"Select * From tblEntries Where Id = {id}";
            return ReadEntries(cmdText, "", transaction).FirstOrDefault();
        }

        /// <summary>
        /// A string that does not parse as an int gives null and the database is never queried.
        /// </summary>
        public Entry ReadEntryById(string id)
        {
            Entry entry = null;
            int iid = -1;
            if (int.TryParse(id, out iid))
            {
                entry = ReadEntryById(iid, null);
            }
            return entry;
        }

        public List<Entry> ReadAllEntries(string searchPhrase, FbTransaction transaction = null)
        {
            string cmdText = $"Select Id, EntryData, PlainText From tblEntries";
            return ReadEntries(cmdText, searchPhrase, transaction);
        }

        public bool HasEntries(FbTransaction transaction = null)
        {
            string cmdText = $"Select First 1 * From tblEntries";
            return ReadEntries(cmdText, "", transaction).Any();
        }

        /// <summary>
        /// True as soon as any string, byte[] or Content field of the entry contains the phrase,
        /// ignoring case. A blank phrase matches every entry.
        /// </summary>
        public bool GetEntryMatchesSearchPhrase(Entry entry, string searchPhrase, FbTransaction transaction)
        {
            if (string.IsNullOrWhiteSpace(searchPhrase)) return true;

            foreach (var field in Entry.FieldInfos)
            {
                var value = "";
                if (field.GetValue(entry) != null)
                {
                    if (field.FieldType == typeof(string))
                    {
                        value = (string)field.GetValue(entry);   
                    }
                    else if (field.FieldType == typeof(byte[]))
                    {
                        // byte[] fields are decoded with the system default code page, so the
                        // match depends on the machine's encoding.
                        value = Encoding.Default.GetString((byte[])field.GetValue(entry));
                    }
                    if (value.IndexOf(searchPhrase, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        return true;
                    }
                    if (field.FieldType == typeof(Content))
                    {
                        value = Encoding.Default.GetString(((Content)field.GetValue(entry)).PlainText);
                        // Markers are stripped before the text is searched, and the objects those
                        // markers point to are searched as well.
                        if (TextMarkManager.GetTextWithoutMarkers(value).IndexOf(searchPhrase, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                            GetContainedObjectsMatchSearchPhrase(TextMarkManager.Instance.GetMarkersFromText(value, _catalogueInfo, transaction), searchPhrase, transaction))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks through the objects a text refers to. A ComboBox marker checks each of its items,
        /// while a TextBox marker checks its single item. Item texts are searched again for their
        /// own markers, so nested references are followed to any depth; each object is searched
        /// once, so items that refer to each other end the search.
        /// </summary>
        private bool GetContainedObjectsMatchSearchPhrase(List<TextMarkManager.MarkerInfo> lstMarkerInfo, string searchPhrase, FbTransaction transaction, HashSet<int> searchedNameIds = null)
        {
            searchedNameIds = searchedNameIds ?? new HashSet<int>();
            var contentDBAccess = new TItemDbAccess<ContentItem>(_catalogueInfo);

            bool GetContentItemMatchesSearchPhrase(ContentItem contentItem)
            {
                string plainText = Encoding.Default.GetString(contentItem.PlainText);
                bool contentMatch = (TextMarkManager.GetTextWithoutMarkers(plainText).IndexOf(searchPhrase, StringComparison.CurrentCultureIgnoreCase) >= 0);
                bool labelMatch = (contentItem.IData.Label.IndexOf(searchPhrase, StringComparison.CurrentCultureIgnoreCase) >= 0);
                if (contentMatch || labelMatch || GetContainedObjectsMatchSearchPhrase(TextMarkManager.Instance.GetMarkersFromText(plainText, _catalogueInfo, transaction), searchPhrase, transaction, searchedNameIds))
                {
                    return true;
                }
                return false;
            }
            
            foreach (TextMarkManager.MarkerInfo markerInfo in lstMarkerInfo)
            {
                if (!searchedNameIds.Add(markerInfo.ObjectNameId))
                    continue;
                switch (markerInfo.DataType)
                {
                    case DataTypes.ComboBox:
                        var listOfContentItems = contentDBAccess.ReadItems(markerInfo.ObjectNameId, transaction);
                        foreach (ContentItem contentItem in listOfContentItems)
                        {
                            if (GetContentItemMatchesSearchPhrase(contentItem))
                            {
                                return true;
                            }
                        }
                        break;

                    case DataTypes.TextBox:
                        var contentItemToCheck = contentDBAccess.ReadItemCompleteByNameId(markerInfo.ObjectNameId, transaction);
                        if (GetContentItemMatchesSearchPhrase(contentItemToCheck))
                        {
                            return true;
                        }
                        break;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Only AutoText rows are filtered by the phrase; every other row is kept here so the
        /// folder tree can be rebuilt below.
        /// </summary>
        public List<Entry> ReadEntries(string cmdText, string searchPhrase, FbTransaction transaction = null)
        {
            List<Entry> lstEntry = new List<Entry>();
            EntryMapper entryMapper = new EntryMapper();
            FbConnection conn = null;
            FbCommand cmd = null;
            try
            {
                // A connection opened here is closed here. One borrowed from a transaction is left
                // open for its owner.
                if (transaction == null)
                {
                    conn = new FbConnection(_catalogueInfo.DBInfo.GetConnectionString());
                    conn.Open();
                    cmd = new FbCommand(cmdText, conn);
                }
                else
                {
                    conn = transaction.Connection;
                    cmd = SavePointManager.Instance.GetNewCommand(cmdText);
                }

                using (FbDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        var entry = entryMapper.GetEntryFromReader(dataReader, _catalogueInfo, transaction);
                        if (entry.EntryType != Entry.Entries.AutoText || GetEntryMatchesSearchPhrase(entry, searchPhrase, transaction))
                        {
                            lstEntry.Add(entry);
                        }
                    }
                    dataReader.Close();
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and shown but not thrown again. The caller gets no rows, as
                // for an empty catalogue, rather than a part whose parents may be missing.
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
                lstEntry.Clear();
            }
            finally
            {
                // The command is this call's own in both cases, the connection only without a
                // transaction; both are released on an error too.
                cmd?.Dispose();
                if (transaction == null)
                {
                    conn?.Close();
                    conn?.Dispose();
                }
            }
            // With a search running, only folders on the path from a matching AutoText up to the
            // root (Id 0) are kept, so every match still has visible parents.
            if(!string.IsNullOrWhiteSpace(searchPhrase))
            {
                var idToEntry = new Dictionary<int, Entry>();
                var validParentIds = new HashSet<int>();

                foreach (var entry in lstEntry.Where(entry => entry.EntryType != Entry.Entries.AutoText))
                {
                    idToEntry.Add(entry.Id, entry);
                }
                foreach (var textElement in lstEntry.Where(entry => entry.EntryType == Entry.Entries.AutoText))
                {
                    Entry parentEntry = textElement;
                    do
                    {
                        // Every ancestor has to be in the list and the chain has to end at Id 0. A
                        // parent that is missing throws KeyNotFoundException; a failed read leaves
                        // no rows, so it cannot get here with a part of the list.
                        parentEntry = idToEntry[parentEntry.ParentId];
                        validParentIds.Add(parentEntry.Id);
                    } while (parentEntry.Id != Entry.cCatalogueId);
                }
                // Catalogue entries are always kept, even when nothing under them matches.
                return lstEntry.Where(entry => entry.EntryType == Entry.Entries.AutoText ||
                                               entry.EntryType == Entry.Entries.Catalogue ||
                                               (entry.EntryType != Entry.Entries.AutoText &&
                                               validParentIds.Contains(entry.Id))).ToList();
            }
            
            return lstEntry;
        }

        /// <summary>
        /// False when the update failed; the error has then been logged and shown, and the cache
        /// is left as it was.
        /// </summary>
        public bool UpdateEntry(Entry entry, FbTransaction transaction = null)
        {
            // The timestamp and user are set on the entry before any write, so both are changed
            // even if the update then fails.
            entry.DateModified = DateTime.Now;
            entry.ModifiedFrom = $"{WindowsIdentity.GetCurrent().Name}";

            string query = $@"UPDATE tblEntries Set 
                                 ID = @ID,
                                 EntryData = @EntryData,
                                 FormattedText = @FormattedText,
                                 PlainText = @PlainText
                               where ID = @ID;";

            FbConnection conn = null;
            FbCommand cmd = null;
            try
            {
                if (transaction == null)
                {
                    conn = new FbConnection(_catalogueInfo.DBInfo.GetConnectionString());
                    conn.Open();
                    cmd = new FbCommand(query, conn);
                }
                else
                {
                    conn = transaction.Connection;
                    cmd = SavePointManager.Instance.GetNewCommand(query);
                }

                EntryMapper.UpdateCommandParameters(cmd.Parameters, entry);

                cmd.ExecuteNonQuery();
                _catalogueInfo.UpdateLastChanged();

            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
                return false;
            }
            finally
            {
                // As in ReadEntries, the command and a private connection are released on an
                // error too.
                cmd?.Dispose();
                if (transaction == null)
                {
                    conn?.Close();
                    conn?.Dispose();
                }
            }

            // Id 0 is the catalogue entry itself, so the catalogue list is refreshed; any other
            // entry only refreshes the cache.
            if (entry.Id == Entry.cCatalogueId)
            {
                // is Catalog
                Catalogues.Instance.Update(transaction);
            }
            else
            {
                _catalogueInfo.Cache.UpdateDict(entry, transaction);
            }
            return true;
        }

        /// <summary>
        /// Runs inside the transaction opened by SavePointManager.CreateTransaction, which is left
        /// open for the caller to finish. Returns null when the insert failed; the error has then
        /// been logged and shown.
        /// </summary>
        public Entry CreateEntry(Entry entry, bool firstEntry)
        {
            try
            {
                SavePointManager.Instance.CreateTransaction(_catalogueInfo);

                string query = $@"Insert Into tblEntries 
                                (
                                    %Id,%
                                    EntryData,
                                    FormattedText,
                                    PlainText
                                ) 
                                Values 
                                (
                                    0,
                                    @EntryData,
                                    @FormattedText,
                                    @PlainText
                                ) 
                                returning Id;";
                // Only the first entry is given an explicit Id of 0, which makes it the catalogue
                // root. Every later entry gets its Id from the database through "returning Id".
                if (firstEntry)
                {
                    query = query.Replace("%Id,%", "Id,");
                }
                else
                {
                    // Deleting "0," also removes that literal anywhere else in the query text, so
                    // the query must contain no other "0,".
                    query = query.Replace("%Id,%", "").Replace("0,","");
                }

                using (FbCommand cmd = SavePointManager.Instance.GetNewCommand(query))
                {
                    EntryMapper.UpdateCommandParameters(cmd.Parameters, entry);
                    entry.Id = (int)cmd.ExecuteScalar();
                }
                _catalogueInfo.UpdateLastChanged();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
                return null;
            }
            _catalogueInfo.Cache.UpdateDict(entry, SavePointManager.Instance.GetCurrentTransaction());
            return entry;
        }

        public void DeleteEntryById(Int32 id)
        {
            // The entry is deleted together with all of its descendants at every level, found
            // through the unfiltered cache, in one statement.
            var lstIds = _catalogueInfo.Cache.GetSubEntryIdsAllLevels(id, EntryCache.FilterType.Unfiltered);
            lstIds.Add(id);
            

            using (FbConnection conn = new FbConnection(_catalogueInfo.DBInfo.GetConnectionString()))
            {
                try
                {
                    conn.Open();
                    using (FbCommand command = new FbCommand("", conn))
                    {
                        string inClause = string.Join(",",lstIds);
                        command.CommandText = $"Delete From tblEntries Where Id in ({inClause});";
                        command.ExecuteNonQuery();
                    }
                    conn.Close();
                    _catalogueInfo.UpdateLastChanged();
                    // The whole cache is refreshed, because entries on several levels may have
                    // been removed.
                    _catalogueInfo.Cache.UpdateDict(null);
                }
                catch(Exception ex)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(ex));
                    MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
                }

            }
                
        }
    }
}
