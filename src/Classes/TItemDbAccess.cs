using TalvoVik.Classes._General;

using FirebirdSql.Data.FirebirdClient;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Reads and writes items of one type in tblObjects for a single catalogue.
    /// </summary>
    internal class TItemDbAccess<TItem> where TItem : ObjectItem, new()
    {
        protected CatalogueInfo _catalogueInfo;

        public TItemDbAccess(CatalogueInfo catalogueInfo) => _catalogueInfo = catalogueInfo;

        /// <summary>
        /// It is meant for use by UI because the item gets completely loaded!
        /// </summary>
        public TItem ReadItemCompleteByNameId(int nameId, FbTransaction transaction = null)
        {
            string cmdText = $"Select * From tblObjects Where NameId = {nameId};";
            return ReadItems(cmdText, transaction).FirstOrDefault();
        }

        public TItem ReadItemCompleteByObjectId(int objectId, FbTransaction transaction = null)
        {
            string cmdText = $"Select * From tblObjects Where Id = {objectId};";
            return ReadItems(cmdText, transaction).FirstOrDefault();
        }

        /// <summary>
        /// Selects only the Partial columns, so subclass blob columns such as Blob1 and Blob2 are
        /// not loaded here.
        /// </summary>
        public TItem ReadItem(int nameId, FbTransaction transaction = null)
        {
            string cmdText = $"Select {GetFieldNamesForPartialSelect()} From tblObjects Where NameId = {nameId};";
            return ReadItems(cmdText, transaction).FirstOrDefault();
        }

        public List<TItem> ReadItems(int nameId, FbTransaction transaction = null)
        {
            string cmdText = $"Select * From tblObjects Where NameId = {nameId};";
            return ReadItems(cmdText, transaction);
        }

        /// <summary>
        /// Without a transaction, this opens and closes its own connection. With one, the command
        /// comes from SavePointManager and the connection is left open for the caller. On any error
        /// the exception is logged, shown, and whatever items were read so far are returned.
        /// </summary>
        public List<TItem> ReadItems(string cmdText, FbTransaction transaction = null)
        {
            var items = new List<TItem>();
            FbConnection connection = null;
            FbCommand command = null;

            try
            {

                if (transaction == null)
                {
                    connection = new FbConnection(_catalogueInfo.DBInfo.GetConnectionString());
                    connection.Open();
                    command = new FbCommand(cmdText, connection);
                }
                else
                {
                    connection = transaction.Connection;
                    command = SavePointManager.Instance.GetNewCommand(cmdText);
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var item = new TItem();
                        // The transaction is passed on so items can resolve related data inside
                        // the same open transaction.
                        item.ReadValues(reader, _catalogueInfo, transaction);
                        items.Add(item);
                    }
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
            }
            finally
            {
                // The command is this call's own in both cases, the connection only without a
                // transaction; both are released on an error too.
                command?.Dispose();
                if (transaction == null)
                {
                    connection?.Close();
                    connection?.Dispose();
                }
            }

            return items;
        }


        /// <summary>
        /// An Id equal to cNewId means the row does not exist yet, and only then is it inserted.
        /// The returned Id is the stored row's Id.
        /// </summary>
        public int SaveItem(TItem item)
        {
            int result = item.Id;

            if (item.Id == ObjectItem.cNewId)
            {
                result = CreateItem(item).Id;
            }
            else
            {
                UpdateItem(item);
            }

            return result;
        }

        public TItem CreateItem(TItem item)
        {
            // Id is left out because the database assigns it, and "returning Id" gives it back.
            List<string> dbProps = ObjectItem.GetPropertyNames(item, Extent.Complete)
                .Where(p => !p.Equals("Id"))
                .ToList();

            var atParams = dbProps.Select(x => $"@{x}").ToList();
            string fieldNames = string.Join(",", dbProps);
            string paramNames = string.Join(",", atParams);
            string cmdText = $"Insert Into tblObjects ({fieldNames}) Values ({paramNames}) returning Id;";

            try
            {
                using (var command = SavePointManager.Instance.GetNewCommand(cmdText))
                {
                    item.UpdateCommandParameters(command.Parameters);
                    // If the insert fails, Id keeps cNewId and the same item instance is returned.
                    item.Id = (int)command.ExecuteScalar();
                }
                _catalogueInfo.UpdateLastChanged();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
            }

            return item;
        }

        public void UpdateItem(TItem item)
        {
            // Id is also in the Set list, so the Where clause and the assignment both use the
            // item's current Id.
            var atLets = ObjectItem.GetPropertyNames(item, Extent.Complete)
                .Select(x => $"{x} = @{x}").ToList();

            string letContent = string.Join(",", atLets);
            string cmdText = $"UPDATE tblObjects Set {letContent} Where ID = @ID;";

            try
            {
                using (var command = SavePointManager.Instance.GetNewCommand(cmdText))
                {
                    item.UpdateCommandParameters(command.Parameters);
                    command.ExecuteNonQuery();
                }
                _catalogueInfo.UpdateLastChanged();
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
            }
        }

        public void DeleteItem(int itemId)
        {
            string cmdText = $"Delete From tblObjects Where Id = {itemId};";

            try
            {
                using (var command = SavePointManager.Instance.GetNewCommand(cmdText))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(ex));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + ex.Message);
            }
        }

        private string GetFieldNamesForPartialSelect()
        {
            // A throwaway instance is enough, because only attribute metadata on the type is read.
            var props = ObjectItem.GetPropertyNames(new TItem(), Extent.Partial);
            return string.Join(", ", props);
        }
    }
}
