using FirebirdSql.Data.FirebirdClient;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TalvoVik.Classes._General
{
    /// <summary>
    /// Manages one shared transaction at a time. The savepoint counter is never reset, so savepoint
    /// names stay unique across transactions.
    /// </summary>
    class SavePointManager
    {
        public static readonly SavePointManager Instance = new SavePointManager();
        FbTransaction _transaction;
        int _index = 0;

        public FbTransaction GetCurrentTransaction()
        {
            return _transaction;
        }

        public FbCommand GetNewCommand(string cmdText)
        {
            // Requires CreateTransaction to have run first. After a commit or rollback the
            // transaction is null and this throws.
            return new FbCommand(cmdText, _transaction.Connection, _transaction);
        }

        public FbTransaction CreateTransaction(CatalogueInfo catalogueInfo)
        {
            // A previous transaction is disposed together with its connection instead of being
            // committed.
            if (_transaction != null)
            {
                if (_transaction.Connection != null)
                {
                    _transaction.Connection.Dispose();
                }
                _transaction.Dispose();
            }

            var conn = new FbConnection(catalogueInfo.DBInfo.GetConnectionString());
            conn.Open();

            _transaction = conn.BeginTransaction();

            return _transaction;
        }

        public void CommitTransaction()
        {
            // The transaction forgets its connection when it ends, so it is taken first and
            // closed afterwards; otherwise the attachment stays open and holds the database file.
            var conn = _transaction.Connection;
            _transaction.Commit();
            conn.Dispose();
            _transaction = null;
        }

        public void RollbackTransaction()
        {
            // As in CommitTransaction, the connection is closed with the transaction.
            var conn = _transaction.Connection;
            _transaction.Rollback();
            conn.Dispose();
            _transaction = null;
        }

        /// <summary>
        /// Returns the number to pass to RollbackToSavePoint or ReleaseSavePoint, or -1 when the
        /// savepoint could not be created.
        /// </summary>
        public int CreateSavePoint()
        {
            _index++;
            return ExecuteCommand($"SAVEPOINT SP{_index}") ? _index : -1;
        }

        public void RollbackToSavePoint(int index)
        {
            ExecuteCommand($"ROLLBACK TO SP{index}");
        }

        public void ReleaseSavePoint(int index)
        {
            // With ONLY, Firebird releases just this savepoint and keeps any later ones.
            ExecuteCommand($"RELEASE SAVEPOINT SP{index} ONLY");
        }

        /// <summary>
        /// Failures are logged and shown in a message box but not rethrown; false tells the caller
        /// that the command failed.
        /// </summary>
        private bool ExecuteCommand(string cmdText)
        {
            try
            {
                using (var cmd = this.GetNewCommand(cmdText))
                {
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(e));
                MessageBox.Show($"{MethodBase.GetCurrentMethod()?.ToString()} - {e.Message}");
                return false;
            }
        }
    }
}
