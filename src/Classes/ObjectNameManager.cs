using TalvoVik.Forms;
using TalvoVik.Languages;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TalvoVik.Classes._General;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Reads, validates, renames and inserts rows of tblObjectNames, the names placeholders are
    /// stored under.
    /// </summary>
    public class ObjectNameManager
    {
        private CatalogueInfo _catalogueInfo = null;

        public ObjectNameManager(CatalogueInfo catalogueInfo = null)
        {
            _catalogueInfo = catalogueInfo;
        }

        public int GetParentId(int nameId, FbTransaction transaction = null)
        {
            return GetObjectNameInfo(string.Format("Select * From tblObjectNames Where Id = {0}", nameId), transaction).Item2;
        }

        public string GetNameById(int nameId, FbTransaction transaction = null)
        {
            return GetObjectNameInfo(string.Format("Select * From tblObjectNames Where Id = {0}", nameId), transaction).Item3;
        }

        /// <summary>
        /// Returns (-1, -1, "") when no row matches or the query fails, so callers see -1 or an
        /// empty name.
        /// </summary>
        private (int, int, string) GetObjectNameInfo(string cmdText, FbTransaction transaction = null)
        {
            (int id, int parentId, string objectName) result = (-1, -1, "");
            FbConnection connection = null;
            FbCommand cmd = null;
            try
            {

                // Without a transaction a private connection is opened and closed here; with one,
                // the command comes from the savepoint manager and the connection is left open.
                if (transaction == null)
                {
                    connection = new FbConnection(_catalogueInfo.DBInfo.GetConnectionString());
                    connection.Open();

                    cmd = new FbCommand(cmdText, connection);
                }
                else
                {
                    connection = transaction.Connection;
                    cmd = SavePointManager.Instance.GetNewCommand(cmdText);
                }

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        result = ((int)reader["ID"], (int)reader["PARENTID"], (string)reader["OBJECTNAME"]);
                    }
                    reader.Close();
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + exc.Message);
            }
            finally
            {
                // The command is this call's own in both cases, the connection only without a
                // transaction; both are released on an error too.
                cmd?.Dispose();
                if (transaction == null)
                {
                    connection?.Close();
                    connection?.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// The rule is that a name must contain none of the characters { } " % _ * ? :; the offending
        /// ones are shown to the user.
        /// </summary>
        public bool GetNameIsValid(string objectName)
        {
            bool result = true;

            List<char> forbiddenCharacters = new char[] { '{', '}', '"', '%', '_', '*', '?', ':' }.Where(c => objectName.Contains(c)).ToList();

            if (forbiddenCharacters.Count > 0)
            {
                MessageBox.Show(string.Format(GlobalStrings.DerNeueNameEnthältFolgendeUngültigeZeichen, Environment.NewLine, string.Join(" ", forbiddenCharacters)));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Keeps prompting until the user cancels or enters a different, valid name that is saved;
        /// an unchanged name just shows the prompt again.
        /// </summary>
        public string GetUpdatedFormName(int nameId, Form frm)
        {
            string oldName = GetNameById(nameId);
            string newName = oldName;

            // If the user cancels, the old name is returned.
            string resultName = oldName;

            // The dialog is placed using the calling form's bounds.
            while (InputBox.ShowInputDialog(ref newName, GlobalStrings.ObjektbezeichnungÄndern + ":", GlobalStrings.NeueObjektbezeichnung + ":", new InputBox.Rect { Left = frm.Left, Top = frm.Top, Width = frm.Width, Height = frm.Height }) == DialogResult.OK)
            {
                if (newName != oldName)
                {
                    if (UpdateFormName(nameId, newName))
                    {
                        resultName = newName;
                        break;
                    }
                }
            }

            return resultName;
        }


        public bool UpdateFormName(int nameId, string newFormName)
        {
            bool result = false;

            if (GetNameIsValid(newFormName))
            {
                result = RenameObject(nameId, newFormName);
            }

            return result;
        }

        /// <summary>
        /// False when the update failed; the error has then been logged and shown.
        /// </summary>
        public bool RenameObject(int nameId, string newObjectName)
        {
            string cmdText = @"UPDATE tblObjectNames 
                               Set ObjectName = @NewObjectName
                               Where Id = @NameId;";
            try
            {
                using (FbCommand cmd = SavePointManager.Instance.GetNewCommand(cmdText))
                {
                    cmd.Parameters.AddWithValue("NameId", nameId);
                    cmd.Parameters.AddWithValue("NewObjectName", newObjectName);

                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// EntryId is always stored as -1; nameId stays -1 if the insert fails.
        /// </summary>
        public void AddName(int parentId, string objectName, out int nameId)
        {
            nameId = -1;

            string cmdText = @"Insert Into tblObjectNames 
                                (
                                    ParentId,
                                    EntryId,
                                    ObjectName
                                ) 
                                Values 
                                (
                                    @ParentId,
                                    @EntryId,
                                    @ObjectName   
                                ) 
                                returning Id";
            try
            {
                using (FbCommand cmd = SavePointManager.Instance.GetNewCommand(cmdText))
                {
                    cmd.Parameters.AddWithValue("ParentId", parentId);
                    cmd.Parameters.AddWithValue("EntryId", -1);
                    cmd.Parameters.AddWithValue("ObjectName", objectName);

                    // The "returning Id" clause makes ExecuteScalar give back the new row's Id.
                    nameId = (int)cmd.ExecuteScalar();
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + exc.Message);
            }
        }
    }
}
