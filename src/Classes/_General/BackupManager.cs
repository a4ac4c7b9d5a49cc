using System;
using System.IO;
using System.Linq;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// Copies a catalogue's .db file into the backup folder of the options under a time-stamped
    /// name and keeps at most the configured number of copies per catalogue.
    /// </summary>
    public class BackupManager
    {
        private const string cTimeFormat = "yyyyMMdd-HHmmss-fff";

        public void MakeBackup(CatalogueInfo catalogueInfo)
        {
            try
            {
                string database = catalogueInfo.DBInfo.Database;
                string directory = ProgramOptions.Instance.Backup.Directory;
                Directory.CreateDirectory(directory);
                File.Copy(database, Path.Combine(directory,
                    $"{Path.GetFileNameWithoutExtension(database)}.{DateTime.Now.ToString(cTimeFormat)}{Path.GetExtension(database)}"), true);

                foreach (var oldFile in GetBackupFiles(catalogueInfo).Skip(ProgramOptions.Instance.Backup.MaxCount))
                {
                    File.Delete(oldFile);
                }
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
            }
        }

        /// <summary>
        /// The catalogue's backup files, newest first.
        /// </summary>
        public string[] GetBackupFiles(CatalogueInfo catalogueInfo)
        {
            string database = catalogueInfo.DBInfo.Database;
            string directory = ProgramOptions.Instance.Backup.Directory;
            if (!Directory.Exists(directory))
            {
                return new string[0];
            }
            string pattern = Path.GetFileNameWithoutExtension(database) + "." + new string('?', cTimeFormat.Length) + Path.GetExtension(database);
            return Directory.GetFiles(directory, pattern).OrderByDescending(f => f, StringComparer.Ordinal).ToArray();
        }
    }
}
