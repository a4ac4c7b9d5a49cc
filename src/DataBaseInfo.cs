using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace TalvoVik
{
    /// <summary>
    /// Connection settings of one catalogue, the part of a catalogue kept in Catalogues.json.
    /// Embedded catalogues (local and shared) run on a .db file, remote ones on a Firebird server.
    /// </summary>
    public class DataBaseInfo
    {
        public string DisplayName { get; set; }
        public string Database { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public string DataSource { get; set; }
        public int Port { get; set; }
        public FbServerType ServerType { get; set; }
        public bool Shared { get; set; }
        public string SharedPath { get; set; } = "";

        public string GetConnectionString()
        {
            var builder = new FbConnectionStringBuilder { Database = Database, UserID = UserID, Password = Password, ServerType = ServerType };
            if (ServerType == FbServerType.Embedded)
            {
                builder.ClientLibrary = "fbclient";
                // Pooled embedded attachments hang the engine when ClearAllPools detaches them
                // (seen under Mono at the sixth catalogue created in one run).
                builder.Pooling = false;
            }
            else
            {
                builder.DataSource = DataSource;
                builder.Port = Port;
            }
            return builder.ToString();
        }

        /// <summary>
        /// The description of a new catalogue's root entry: the file name without extension.
        /// </summary>
        public string GetDataBaseName()
        {
            string name = Path.GetFileNameWithoutExtension(Database ?? "");
            return string.IsNullOrEmpty(name) ? Languages.GlobalStrings.UnbenannterKatalog : name;
        }
    }
}
