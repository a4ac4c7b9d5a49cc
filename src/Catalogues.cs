using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// One catalogue: its connection settings, which are persisted, plus a cache, data access
    /// object and availability flag that exist only at run time.
    /// </summary>
    public class CatalogueInfo
    {
        /// <summary>
        /// Not written to the settings file; the constructor rebuilds it for each loaded catalogue.
        /// </summary>
        [JsonIgnore()]
        public EntryCache Cache { get; set; }

        [JsonIgnore()]
        public EntryDbAccess DB { get; set; }

        /// <summary>
        /// The only member written to the catalogue settings file.
        /// </summary>
        public DataBaseInfo DBInfo { get; set; }

        [JsonIgnore()]
        public DateTime CacheUpdated { get; set; }

        [JsonIgnore()]
        public bool Available { get; set; }

        #region Constructor
        public CatalogueInfo()
        {
            Cache = new EntryCache(this);
            DB = new EntryDbAccess(this);
            DBInfo = new DataBaseInfo();
            // Starting at the current time means GetDbDataChanged reports a change only for writes
            // made after this object was created.
            CacheUpdated = DateTime.Now;
            // Stays false until Load probes the connection; Initialize skips catalogues that are
            // not available.
            Available = false;
        }
        #endregion

        /// <summary>
        /// Opens and closes a connection to probe the database. Any failure is logged and yields
        /// false; a message box appears only when asked for.
        /// </summary>
        public bool GetIsDatabaseAvailable(ErrorDisplayType displayType = ErrorDisplayType.DoNotShowErrorMessage)
        {
            bool isAvailable = false;
            using (FbConnection dbConnection = new FbConnection(DBInfo.GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();
                    dbConnection.Close();
                    isAvailable = true;
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    if (displayType == ErrorDisplayType.ShowErrorMessage)
                    {
                        MessageBox.Show(GlobalStrings.FehlerBeimHerstellenDerVerbindungZurDatenbank + ": " + e.Message);
                    }
                }
            }
            return isAvailable;
        }

        /// <summary>
        /// Deletes any file at the target path, then builds the full schema. Returns false when the
        /// file or the schema could not be created; the error has then been reported.
        /// </summary>
        public static bool TryCreateDataBase(DataBaseInfo dbInfo, bool overwrite)
        {
            bool success = false;
            try
            {
                // Pooled connections may still hold the file open, which would make the delete
                // fail.
                FbConnection.ClearAllPools();
                // The file is removed here whatever overwrite says, so overwrite only matters if
                // something recreates the file in between.
                if (File.Exists(dbInfo.Database))
                {
                    File.Delete(dbInfo.Database);
                }
                // A missing folder makes CreateDatabase fail, so the folder is created first.
                Directory.CreateDirectory(Path.GetDirectoryName(dbInfo.Database));
                FbConnection.CreateDatabase(dbInfo.GetConnectionString(), overwrite: overwrite);
                using (FbConnection dbConnection = new FbConnection(dbInfo.GetConnectionString()))
                {
                    try
                    {
                        dbConnection.Open();
                        // All tables, generators and triggers share one transaction, so a failure
                        // before Commit leaves none of them in place.
                        using (FbTransaction dbTransaction = dbConnection.BeginTransaction())
                        {
                            using (FbCommand dbCommand = new FbCommand("", dbConnection, dbTransaction))
                            {
                                dbCommand.CommandText = @"CREATE TABLE TBLDBINFO 
                                                (
                                                    LASTCHANGED Timestamp
                                                );";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = "GRANT DELETE, INSERT, REFERENCES, SELECT, UPDATE ON TBLDBINFO TO SYSDBA WITH GRANT OPTION;";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = @"CREATE TABLE TBLENTRIES
                                                (
                                                    ID Integer NOT NULL,
                                                    ENTRYDATA Blob sub_type 0,
                                                    FORMATTEDTEXT Blob sub_type 0,
                                                    PLAINTEXT Blob sub_type 0,
                                                    PRIMARY KEY (ID)
                                                );";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = "GRANT DELETE, INSERT, REFERENCES, SELECT, UPDATE ON TBLENTRIES TO SYSDBA WITH GRANT OPTION;";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = @"CREATE TABLE TBLOBJECTNAMES
                                                (
                                                  ID Integer NOT NULL,
                                                  PARENTID Integer NOT NULL,
                                                  ENTRYID Integer NOT NULL,
                                                  OBJECTNAME Varchar(255) NOT NULL,
                                                  CONSTRAINT PK_TBLOBJECTNAMES_ID PRIMARY KEY (ID)
                                                );";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = "GRANT DELETE, INSERT, REFERENCES, SELECT, UPDATE ON TBLOBJECTNAMES TO SYSDBA WITH GRANT OPTION;";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = @"CREATE TABLE TBLOBJECTS
                                                (
                                                  ID Integer NOT NULL,
                                                  NAMEID Integer NOT NULL,
                                                  ITEMDATA Blob sub_type 0 NOT NULL,
                                                  ITEMDATATYPE Varchar(50) NOT NULL,
                                                  BLOB1 Blob sub_type 0,
                                                  BLOB2 Blob sub_type 0,
                                                  BLOB3 Blob sub_type 0,
                                                  BLOB4 Blob sub_type 0,
                                                  BLOB5 Blob sub_type 0,
                                                  CONSTRAINT PK_TBLOBJECTS_ID PRIMARY KEY (ID)
                                                );";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = "GRANT DELETE, INSERT, REFERENCES, SELECT, UPDATE ON TBLOBJECTS TO SYSDBA WITH GRANT OPTION;";
                                dbCommand.ExecuteNonQuery();

                                // Quoted names keep their mixed case, so the triggers must quote
                                // them the same way.
                                dbCommand.CommandText = "CREATE GENERATOR \"genEntryID\";";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = "CREATE GENERATOR \"genObjectNameId\";";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = "CREATE GENERATOR \"genObjectsId\";";
                                dbCommand.ExecuteNonQuery();

                                // Without an ID the trigger takes the next generator value. With
                                // an explicit ID larger than the generator, it advances the
                                // generator to that ID so later automatic IDs do not collide.
                                // Example: generator 5 and an insert with ID 9 move the generator
                                // to 9; the next automatic ID is 10.
                                dbCommand.CommandText = @"CREATE TRIGGER TBLENTRIES_BI FOR TBLENTRIES ACTIVE BEFORE INSERT POSITION 0 AS DECLARE VARIABLE tmp DECIMAL(18,0); BEGIN IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(""genEntryID"", 1); ELSE BEGIN tmp = GEN_ID(""genEntryID"", 0); if (tmp < new.ID) then tmp = GEN_ID(""genEntryID"", new.ID-tmp); END END";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = @"CREATE TRIGGER TBLOBJECTNAMES_BI FOR TBLOBJECTNAMES ACTIVE BEFORE INSERT POSITION 0 AS DECLARE VARIABLE tmp DECIMAL(18,0); BEGIN IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(""genObjectNameId"", 1); ELSE BEGIN tmp = GEN_ID(""genObjectNameId"", 0); if (tmp < new.ID) then tmp = GEN_ID(""genObjectNameId"", new.ID-tmp); END END";
                                dbCommand.ExecuteNonQuery();
                                dbCommand.CommandText = @"CREATE TRIGGER TBLOBJECTS_BI FOR TBLOBJECTS ACTIVE BEFORE INSERT POSITION 0 AS DECLARE VARIABLE tmp DECIMAL(18,0); BEGIN IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(""genObjectsId"", 1); ELSE BEGIN tmp = GEN_ID(""genObjectsId"", 0); if (tmp < new.ID) then tmp = GEN_ID(""genObjectsId"", new.ID-tmp); END END";
                                dbCommand.ExecuteNonQuery();
                            }
                            dbTransaction.Commit();
                        }
                        dbConnection.Close();
                    }
                    catch (Exception e)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(e));
                        MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + e.Message);
                        return false;
                    }
                }
                success = true;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                MessageBox.Show(GlobalStrings.FehlerBeimAnlegenDerKatalogdatei + ": " + e.Message);
            }
            return success;
        }

        /// <summary>
        /// Asks the user before allowing a rename onto an existing file, first in the local folder
        /// and, for shared catalogues, in the shared folder too. The default button is No, so the
        /// safe answer is the default. Invalid file-name characters are refused outright.
        /// </summary>
        public bool CanRenameDataBase(string newName)
        {
            if (newName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                MessageBox.Show(string.Format(GlobalStrings.DerNeueNameDesKatalogsEnthältZeichen, newName));
                return false;
            }
            string dbFolder = Path.GetDirectoryName(DBInfo.Database);
            // Catalogue files always get the .db extension, so the new name is given without it.
            string fileName = newName + ".db";
            if (File.Exists(Path.Combine(dbFolder, fileName)))
            {
                if (MessageBox.Show(null, string.Format(GlobalStrings.EsExistiertBereitsEineDateiIn, dbFolder, newName), GlobalStrings.Bestätigen, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return false;
                }
            }

            if (DBInfo.Shared)
            {
                dbFolder = Path.GetDirectoryName(DBInfo.SharedPath);
                if (File.Exists(Path.Combine(dbFolder, fileName)))
                {
                    if (MessageBox.Show(null, string.Format(GlobalStrings.EsExistiertBereitsEineDateiIn, dbFolder, newName), GlobalStrings.Bestätigen, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Renames the local file and, for shared catalogues, the shared file, overwriting any
        /// other file with the target name. Afterwards the settings are saved and the list is
        /// sorted again.
        /// </summary>
        public bool RenameDataBase(string newName)
        {
            string fileName = newName + ".db";
            string newFilePath = Path.Combine(Path.GetDirectoryName(DBInfo.Database), fileName);
            string oldPath = DBInfo.Database;
            try
            {
                // Open pooled connections would lock the file and make the move fail.
                FbConnection.ClearAllPools();
                // A rename that only changes letter case points at the same file, and deleting it
                // would destroy the catalogue itself.
                if (File.Exists(newFilePath) && !newFilePath.Equals(oldPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    File.Delete(newFilePath);
                }
                File.Move(oldPath, newFilePath);
                // Updated only after a successful move, so a failed move leaves the settings
                // pointing at the old file.
                DBInfo.Database = newFilePath;
                if (DBInfo.Shared)
                {
                    newFilePath = Path.Combine(Path.GetDirectoryName(DBInfo.SharedPath), fileName);
                    oldPath = DBInfo.SharedPath;
                    if (File.Exists(newFilePath) && !newFilePath.Equals(oldPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        File.Delete(newFilePath);
                    }
                    File.Move(oldPath, newFilePath);
                    DBInfo.SharedPath = newFilePath;
                }
                // Persists the new paths; Update then sorts again and refreshes the caches.
                Catalogues.Instance.Save();
                Catalogues.Instance.Update();
                return true;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                MessageBox.Show(string.Format(GlobalStrings.FehlerBeimUmbenennenDesKatalogs, newFilePath, Environment.NewLine, e.Message));
            }
            return false;
        }

        /// <summary>
        /// Makes sure tblDbInfo holds a row, because UpdateLastChanged only updates existing rows
        /// and an empty table would never record a change.
        /// </summary>
        public void CheckDbInfoTable()
        {
            if (!GetIsDatabaseAvailable(ErrorDisplayType.DoNotShowErrorMessage)) { return; }
            using (FbConnection dbConnection = new FbConnection(DBInfo.GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();
                    using (FbCommand dbCommand = new FbCommand("", dbConnection))
                    {
                        dbCommand.CommandText = "Select Count(*) From tblDbInfo;";
                        // COUNT is Int64 on Firebird 3, so the result is converted, not cast.
                        if (Convert.ToInt64(dbCommand.ExecuteScalar()) == 0)
                        {
                            dbCommand.CommandText = "Insert Into tblDbInfo (LastChanged) Values (@LastChanged);";
                            dbCommand.Parameters.AddWithValue("LastChanged", DateTime.Now);
                            dbCommand.ExecuteNonQuery();
                        }
                    }
                    dbConnection.Close();
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + e.Message);
                }
            }
        }

        /// <summary>
        /// Changes every row of tblDbInfo; with no row it does nothing, hence CheckDbInfoTable.
        /// </summary>
        public void UpdateLastChanged()
        {
            using (FbConnection dbConnection = new FbConnection(DBInfo.GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();
                    using (FbCommand dbCommand = new FbCommand("", dbConnection))
                    {
                        dbCommand.CommandText = "Update tblDbInfo Set LastChanged = @LastChanged;";
                        dbCommand.Parameters.AddWithValue("LastChanged", DateTime.Now);
                        dbCommand.ExecuteNonQuery();
                    }
                    dbConnection.Close();
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + e.Message);
                }
            }
        }

        /// <summary>
        /// True only when the stored time is later than this object's last cache refresh. An empty
        /// table or a failed query gives false.
        /// </summary>
        public bool GetDbDataChanged()
        {
            bool dataChanged = false;
            using (FbConnection dbConnection = new FbConnection(DBInfo.GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();
                    using (FbCommand dbCommand = new FbCommand("", dbConnection))
                    {
                        dbCommand.CommandText = "Select LastChanged From tblDbInfo;";
                        object result = dbCommand.ExecuteScalar();
                        // ExecuteScalar returns null when tblDbInfo has no rows.
                        if (result != null)
                        {
                            var lastChanged = (DateTime)result;
                            dataChanged = CacheUpdated < lastChanged;
                        }
                    }
                    dbConnection.Close();
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + e.Message);
                }
            }
            return dataChanged;
        }
    }

    /// <summary>
    /// Process-wide list of catalogues, backed by CataloguesData so that Save writes exactly this
    /// list.
    /// </summary>
    class Catalogues
    {
        // Catalogues Singleton
        public static readonly Catalogues Instance = new Catalogues();
        public List<CatalogueInfo> List { get { return Data.List; } }

        public CataloguesData Data { get; set; }
        public string SearchPhrase { get; set; }

        private Catalogues()
        {
            SearchPhrase = "";
        }

        /// <summary>
        /// Load imports newer shared copies before anything opens the local files, so the caches
        /// built below read the freshly copied files.
        /// </summary>
        public void Initialize()
        {
            Load();
            foreach (var catalogueInfo in List)
            {
                if (catalogueInfo.Available)
                {
                    EnsureCatalogueEntryExists(catalogueInfo);
                    catalogueInfo.CheckDbInfoTable();
                    catalogueInfo.Cache.UpdateDict();
                }
            }
        }

        /// <summary>
        /// Entry ID 0 is the catalogue root entry. Catalogues without it get one named after the
        /// database.
        /// </summary>
        private void EnsureCatalogueEntryExists(CatalogueInfo catalogueInfo)
        {
            bool hasCatalogueEntry = false;
            using (FbConnection dbConnection = new FbConnection(catalogueInfo.DBInfo.GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();
                    using (FbCommand dbCommand = new FbCommand("Select * From tblEntries Where Id = 0", dbConnection))
                    {
                        using (FbDataReader dbReader = dbCommand.ExecuteReader())
                        {
                            hasCatalogueEntry = dbReader.Read();
                            dbReader.Close();
                        }
                    }
                    dbConnection.Close();
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    MessageBox.Show(System.Reflection.MethodBase.GetCurrentMethod()?.ToString() + " - " + e.Message);
                }
            }

            if (!hasCatalogueEntry)
            {
                catalogueInfo.DB.CreateEntry(new Catalogue(catalogueInfo.DBInfo.GetDataBaseName()), true);
                SavePointManager.Instance.CommitTransaction();
            }
        }

        /// <summary>
        /// Adds an embedded catalogue and creates the file first when createNew is set. A shared
        /// catalogue runs on a copy in the application DB folder, and fileName is kept as the
        /// shared path.
        /// </summary>
        public bool TryAddLocalCatalogue(string fileName, bool createNew, bool shared)
        {
            bool success = false;
            var catalogueInfo = new CatalogueInfo();
            try
            {
                var dbInfo = catalogueInfo.DBInfo;

                dbInfo.DisplayName = Path.GetFileNameWithoutExtension(fileName);
                dbInfo.Database = fileName;
                dbInfo.UserID = "sysdba";
                dbInfo.Password = "masterkey";
                dbInfo.DataSource = "localhost";
                dbInfo.ServerType = FbServerType.Embedded;
                dbInfo.Port = 3050;
                dbInfo.Shared = shared;
                dbInfo.SharedPath = "";
                if (createNew && !CatalogueInfo.TryCreateDataBase(dbInfo, true))
                {
                    return false;
                }

                if (shared)
                {
                    // For shared catalogues the working file is the local copy; the given file
                    // becomes the shared master.
                    dbInfo.Database = Path.Combine(App.Instance.GetPath(App.Pathes.DB), Path.GetFileName(fileName));
                    dbInfo.SharedPath = fileName;

                    if (File.Exists(dbInfo.Database) && MessageBox.Show(null, string.Format("Es existiert bereits eine Datei mit dem Namen \"{0}\". Soll diese überschrieben werden?", dbInfo.Database), 
                        "Bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return false;
                    }
                    try
                    {
                        Directory.CreateDirectory(App.Instance.GetPath(App.Pathes.DB));
                        // A failed copy is reported but not returned as failure, so the catalogue
                        // is still added, pointing at the local path.
                        File.Copy(fileName, Path.Combine(App.Instance.GetPath(App.Pathes.DB), Path.GetFileName(fileName)), true);
                    }
                    catch (Exception e)
                    {
                        ErrorLog.Instance.Add(new ErrorLogItem(e));
                        MessageBox.Show("Fehler beim Erzeugen der lokalen Kopie des Katalogs: " + e.Message);
                    }
                }

                List.Add(catalogueInfo);
                if (!new EntryDbAccess(catalogueInfo).HasEntries())
                {
                    // CreateCatalogueEntry works on the last list item, so it must run right after
                    // List.Add.
                    CreateCatalogueEntry();
                }
                Save();

                catalogueInfo.Cache.UpdateDict();
                success = true;
            }
            catch (Exception e)
            {
                // A catalogue that could not be added does not stay in the list, so the next Save
                // does not write it.
                List.Remove(catalogueInfo);
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                MessageBox.Show("Fehler beim Anlegen der Katalogdatei!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return success;
        }

        /// <summary>
        /// Always works on the newest catalogue in the list, so callers must add the target
        /// catalogue first.
        /// </summary>
        private void CreateCatalogueEntry()
        {
            List.Last().DB.CreateEntry(new Catalogue(List.Last().DBInfo.GetDataBaseName()), true);
            SavePointManager.Instance.CommitTransaction();
        }

        /// <summary>
        /// Added only if a test connection succeeds; nothing is stored otherwise.
        /// </summary>
        public bool TryAddRemoteCatalogue(DataBaseInfo dbInfo)
        {
            bool success = false;
            var catalogueInfo = new CatalogueInfo { DBInfo = dbInfo };
            if (catalogueInfo.GetIsDatabaseAvailable(ErrorDisplayType.ShowErrorMessage))
            {
                List.Add(catalogueInfo);
                if (!new EntryDbAccess(catalogueInfo).HasEntries())
                {
                    CreateCatalogueEntry();
                }
                Save();

                catalogueInfo.Cache.UpdateDict();
                success = true;                
            }
            return success;
        }

        /// <summary>
        /// Removes the catalogue only from the list and the settings; its database file stays on
        /// disk.
        /// </summary>
        public void DeleteCatalogue(CatalogueInfo catalogueInfo)
        {
            FbConnection.ClearAllPools();
            List.Remove(catalogueInfo);
            Save();
        }

        /// <summary>
        /// Copies the shared file over the local copy when the shared file is newer, backing up the
        /// local copy first. A failure affects only that catalogue; the loop goes on with the next
        /// one.
        /// </summary>
        public void CheckImportingSharedCatalogues()
        {
            foreach (var catalogueInfo in List.Where(c => c.DBInfo.Shared))
            {
                var localPath = catalogueInfo.DBInfo.Database;
                var sharedPath = catalogueInfo.DBInfo.SharedPath;
                try
                {
                    if (File.GetLastWriteTime(localPath).CompareTo(File.GetLastWriteTime(sharedPath)) < 0)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(localPath));

                        //Sicherungskopie der lokalen Datenbank erzeugen
                        new BackupManager().MakeBackup(catalogueInfo);

                        // Pooled connections still hold the local file, so they are dropped before
                        // it is replaced and the cache reads it again.
                        FbConnection.ClearAllPools();

                        //neue Datenbankdatei aus der geteilten Kopie erzeugen
                        File.Copy(sharedPath, Path.Combine(App.Instance.GetPath(App.Pathes.DB), Path.GetFileName(localPath)), true);
                        catalogueInfo.Cache.UpdateDict();
                    }
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    MessageBox.Show("Fehler beim Erzeugen der lokalen Kopie des Katalogs: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Reverse of the import: pushes the local copy to the shared path when the local copy is
        /// newer.
        /// </summary>
        public void CheckExportingSharedCatalogues()
        {
            foreach (var catalogueInfo in List.Where(c => c.DBInfo.Shared))
            {
                var localPath = catalogueInfo.DBInfo.Database;
                var sharedPath = catalogueInfo.DBInfo.SharedPath;
                try
                {
                    if (File.GetLastWriteTime(sharedPath).CompareTo(File.GetLastWriteTime(localPath)) < 0)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(sharedPath));
                        File.Copy(Path.Combine(App.Instance.GetPath(App.Pathes.DB), Path.GetFileName(localPath)), sharedPath, true);
                    }
                }
                catch (Exception e)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(e));
                    MessageBox.Show("Fehler beim Erzeugen der aktualisierten geteilten Kopie des Katalogs: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Sorts by the description of each root entry (ID 0) and then refreshes every cache inside
        /// the given transaction. The comparison reads from the database, so sorting issues several
        /// queries per catalogue.
        /// </summary>
        public void Update(FbTransaction transaction = null)
        {
            List.Sort(delegate (CatalogueInfo x, CatalogueInfo y)
            {
                // An unavailable catalogue has no root entry to read; its display name is used.
                return (x.DB.ReadEntryById(Entry.cCatalogueId, transaction)?.Description ?? x.DBInfo.DisplayName).CompareTo(y.DB.ReadEntryById(Entry.cCatalogueId, transaction)?.Description ?? y.DBInfo.DisplayName);
            });

            List.ForEach(delegate (CatalogueInfo catalogueInfo)
            {
                catalogueInfo.Cache.UpdateDict(transaction);
            });
        }

        public void ApplySearchPhrase()
        {
            List.ForEach(delegate (CatalogueInfo catalogueInfo)
            {
                catalogueInfo.Cache.ApplySearchPhrase();
            });
        }

        /// <summary>
        /// A missing or unreadable settings file leaves an empty list, and a default catalogue is
        /// then created. Finally it imports newer shared copies, checks which catalogues are
        /// reachable and sorts them by display name.
        /// </summary>
        public void Load()
        {
            Data = new CataloguesData();
            string settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalvoVik");
            string jsonFileName = Path.Combine(settingsPath, CataloguesData.FileName);
            try
            {
                if (File.Exists(jsonFileName))
                {
                    string json = File.ReadAllText(jsonFileName);
                    // A file holding only "null" gives a null Data, and the List access below then
                    // throws.
                    Data = JsonConvert.DeserializeObject<CataloguesData>(json);
                }
            }
            catch (FileNotFoundException) { }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                MessageBox.Show("Fehler beim Laden der Kataloge: " + e.Message);
            }
            if (List.Count == 0)
            {
                TryAddLocalCatalogue(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalvoVik", "DB", "Neuer Katalog.db"), true, false);
            }
            // Opening a local file makes it newer than its shared copy, so the import compares
            // the file times first.
            CheckImportingSharedCatalogues();
            List.ForEach(delegate (CatalogueInfo catalogueInfo)
            {
                catalogueInfo.Available = catalogueInfo.GetIsDatabaseAvailable();
            });
            List.Sort(delegate (CatalogueInfo x, CatalogueInfo y)
            {
                return x.DBInfo.DisplayName.CompareTo(y.DBInfo.DisplayName);
            });
        }

        /// <summary>
        /// Matches on the full database path, not on the display name, and is case-sensitive.
        /// Returns null when nothing matches.
        /// </summary>
        public CatalogueInfo GetCatalogueInfoByName(string name)
        {
            return List.Where(delegate (CatalogueInfo catalogue)
            {
                return (catalogue.DBInfo.Database == name);
            }).FirstOrDefault();
        }

        /// <summary>
        /// Write failures are logged and shown but not passed on, so callers cannot tell whether
        /// saving worked.
        /// </summary>
        public void Save()
        {
            string json = JsonConvert.SerializeObject(Data, Formatting.Indented);
            string settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalvoVik");
            string jsonFileName = Path.Combine(settingsPath, CataloguesData.FileName);
            try
            {
                Directory.CreateDirectory(settingsPath);
                File.WriteAllText(jsonFileName, json);
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                MessageBox.Show("Fehler beim Speichern der Kataloge: " + e.Message);
            }
        }
    }
}
