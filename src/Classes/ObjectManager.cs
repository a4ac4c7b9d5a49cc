using TalvoVik.Classes._General;
using TalvoVik.Forms;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TalvoVik.Classes
{
    /// <summary>
    /// Resolves the placeholders in a snippet by asking the user for each value, and queries or
    /// deletes stored placeholder objects.
    /// </summary>
    internal class ObjectManager
    {
        private System.Drawing.Point _caretPosition;

        private CatalogueInfo _catalogueInfo;
        private bool _selectionAborted = false;

        public bool IncludesKeysToSend { get; set; }

        public ObjectManager(CatalogueInfo catalogueInfo)
        {
            _catalogueInfo = catalogueInfo;
        }

        /// <summary>
        /// Starts from the last known caret position; each given coordinate overrides only its own
        /// axis.
        /// </summary>
        public ObjectManager(CatalogueInfo catalogueInfo, int? caretPositionX = null, int? caretPositionY = null)
        {
            _catalogueInfo = catalogueInfo;
            _caretPosition = CaretPosCalculator.Instance.LastCaretPosition;

            if (caretPositionX != null)
            {
                _caretPosition.X = (int)caretPositionX;
            }

            if (caretPositionY != null)
            {
                _caretPosition.Y = (int)caretPositionY;
            }
        }

        /// <summary>
        /// Returns an empty Content when the user cancelled any placeholder, so nothing partial
        /// gets inserted.
        /// </summary>
        public Content GetUserSelection(Content content, int? caretPositionX = null, int? caretPositionY = null)
        {
            _selectionAborted = false;
            Content markerContent = new Content();

            // The caret is read again on every call because it may have moved since construction.
            _caretPosition = CaretPosCalculator.Instance.LastCaretPosition;

            if (caretPositionX != null)
            {
                _caretPosition.X = (int)caretPositionX;
            }

            if (caretPositionY != null)
            {
                _caretPosition.Y = (int)caretPositionY;
            }

            if (content.Type == Content.Types.HTML)
            {
                markerContent = GetUserSelectionHTML(content);
            }
            else if (content.Type == Content.Types.RTF)
            {
                markerContent = GetUserSelectionRTF(content);
            }
            else
            {
                markerContent = GetUserSelectionText(content);
            }

            if (_selectionAborted)
            {
                markerContent = new Content();
            }

            return markerContent;
        }

        /// <summary>
        /// Plain text path: each marker is replaced in both the formatted and the plain text so the
        /// two stay in step.
        /// </summary>
        private Content GetUserSelectionText(Content content)
        {
            Content markerContent = content.GetCopy();
            List<TextMarkManager.MarkerInfo> infos = TextMarkManager.Instance.GetMarkersFromText(content.GetPlainTextAsString(), _catalogueInfo);
            if (infos.Count > 0)
            {
                foreach (TextMarkManager.MarkerInfo markerInfo in infos)
                {
                    Content outputContent = GetUserSelection(markerInfo);
                    // Key placeholders are not replaced with text; they only set
                    // IncludesKeysToSend for the caller.
                    if (markerInfo.DataType != DataTypes.Keys)
                    {
                        if (outputContent != null)
                        {
                            string marker = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, markerInfo.ObjectName);
                            string markerContentString = markerContent.GetTextAsString();
                            markerContentString = markerContentString.Replace(marker, outputContent.GetTextAsString());
                            // Text is stored as bytes in the system default encoding, so it is
                            // encoded again after each replacement.
                            markerContent.Text = Encoding.Default.GetBytes(markerContentString);

                            string markerContentPlainString = markerContent.GetPlainTextAsString();
                            markerContentPlainString = markerContentPlainString.Replace(marker, outputContent.GetPlainTextAsString());
                            markerContent.PlainText = Encoding.Default.GetBytes(markerContentPlainString);
                        }
                        else
                        {
                            _selectionAborted = true;
                            return new Content() { Type = content.Type };
                        }
                    }
                    else
                    {
                        IncludesKeysToSend = true;
                    }
                }
            }

            return markerContent;
        }

        /// <summary>
        /// HTML path: replacements are made inside a hidden editor so the markup stays intact.
        /// </summary>
        private Content GetUserSelectionHTML(Content content)
        {
            Content markerContent = content.GetCopy();
            List<TextMarkManager.MarkerInfo> infos = TextMarkManager.Instance.GetMarkersFromText(content.GetPlainTextAsString(), _catalogueInfo);
            if (infos.Count > 0)
            {
                using (HtmlEditor htmlEditor = new HtmlEditor { Visible = false })
                {
                    // The editor must finish loading before it can take content; DoEvents keeps
                    // the message loop running while it waits.
                    while (!htmlEditor.IsReady())
                    {
                        Application.DoEvents();
                    }

                    htmlEditor.SetContent(content);
                    foreach (TextMarkManager.MarkerInfo markerInfo in infos)
                    {
                        Content outputContent = GetUserSelection(markerInfo);
                        if (markerInfo.DataType != DataTypes.Keys)
                        {
                            if (outputContent != null)
                            {
                                string markerString = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, markerInfo.ObjectName);
                                htmlEditor.ReplaceObjectNameWithText(markerString, outputContent.GetTextAsString());
                            }
                            else
                            {
                                _selectionAborted = true;
                                return new Content() { Type = content.Type };
                            }
                        }
                        else
                        {
                            IncludesKeysToSend = true;
                        }
                    }

                    markerContent = htmlEditor.GetContent();
                }
            }

            return markerContent;
        }

        /// <summary>
        /// RTF path: works like the HTML one, but inserts the plain text of each value so RTF code
        /// is not placed into the document.
        /// </summary>
        private Content GetUserSelectionRTF(Content content)
        {
            Content markerContent = content.GetCopy();
            List<TextMarkManager.MarkerInfo> infos = TextMarkManager.Instance.GetMarkersFromText(content.GetPlainTextAsString(), _catalogueInfo);
            if (infos.Count > 0)
            {
                using (RtfEditor rtfEditor = new RtfEditor { Visible = false })
                {
                    rtfEditor.SetContent(content);
                    foreach (TextMarkManager.MarkerInfo markerInfo in infos)
                    {
                        Content outputContent = GetUserSelection(markerInfo);
                        if (markerInfo.DataType != DataTypes.Keys)
                        {
                            if (outputContent != null)
                            {
                                string markerString = TextMarkManager.GetMarkerInfoAsString(markerInfo.ObjectNameId, markerInfo.ObjectName);
                                rtfEditor.ReplaceObjectNameWithText(markerString, outputContent.GetPlainTextAsString());
                            }
                            else
                            {
                                _selectionAborted = true;
                                return new Content() { Type = content.Type };
                            }
                        }
                        else
                        {
                            IncludesKeysToSend = true;
                        }
                    }

                    markerContent = rtfEditor.GetContent();
                }
            }

            return markerContent;
        }

        /// <summary>
        /// Asks for the value of one placeholder according to its data type and returns null if the
        /// user cancels.
        /// </summary>
        public Content GetUserSelection(TextMarkManager.MarkerInfo markerInfo)
        {
            Content result = null;
            if (markerInfo.DataType == DataTypes.ComboBox)
            {
                int selectedEntryId = -1;
                using (frmOutputCombobox frmOutputCombobox = new frmOutputCombobox())
                {
                    frmOutputCombobox.CatalogueInfo = _catalogueInfo;
                    frmOutputCombobox.NameId = markerInfo.ObjectNameId;
                    frmOutputCombobox.CaretPosition = _caretPosition;
                    frmOutputCombobox.ObjectName = markerInfo.ObjectName;

                    frmOutputCombobox.ShowDialog();
                    selectedEntryId = frmOutputCombobox.SelectedId;
                }

                // A SelectedId still at -1 means the dialog was closed without a choice.
                if (selectedEntryId == -1)
                {
                    _selectionAborted = true;
                    return null;
                }

                ContentItem contentItem = new TItemDbAccess<ContentItem>(_catalogueInfo).ReadItemCompleteByObjectId(selectedEntryId);
                TextBoxData textBoxData = (TextBoxData)contentItem.IData;
                result = new Content() { Text = contentItem.Text, PlainText = contentItem.PlainText, Type = textBoxData.Type };
            }
            else if (markerInfo.DataType == DataTypes.AutoTextGroup)
            {
                // The group's stored GroupId names the entry whose children are offered for
                // selection.
                int groupId = ((AutoTextGroupData)new TItemDbAccess<ObjectItem>(_catalogueInfo).ReadItem(markerInfo.ObjectNameId).IData).GroupId;
                Entry entry = _catalogueInfo.DB.ReadEntryById(groupId);

                // The list form is shown without being modal, so this loop pumps messages until it
                // closes; result is set only if an entry was picked.
                bool formStillOpen = true;
                Forms.Selection.frmSelectionListEntries frm = new Forms.Selection.frmSelectionListEntries() { CatalogueInfo = _catalogueInfo, ParentId = entry.Id, CaretPosition = _caretPosition };
                frm.OnEntrySelected += (object o, EventArgs e) => { result = _catalogueInfo.DB.ReadEntryById(frm.SelectedEntryId).Content; };
                frm.FormClosed += (object o, FormClosedEventArgs e) => { formStillOpen = false; };
                frm.Show();
                while (formStillOpen)
                {
                    Application.DoEvents();
                    // The sleep keeps the wait loop from using a full CPU core.
                    System.Threading.Thread.Sleep(50);
                }

                if (result == null)
                {
                    _selectionAborted = true;
                    return null;
                }
            }
            else if (markerInfo.DataType == DataTypes.TextBox)
            {
                using (frmOutputTextbox frmOutputTextbox = new frmOutputTextbox())
                {
                    frmOutputTextbox.CatalogueInfo = _catalogueInfo;
                    frmOutputTextbox.NameId = markerInfo.ObjectNameId;
                    frmOutputTextbox.CaretPosition = _caretPosition;
                    frmOutputTextbox.ObjectName = markerInfo.ObjectName;

                    frmOutputTextbox.ShowDialog();
                    if (frmOutputTextbox.DialogResult == DialogResult.OK)
                    {
                        result = frmOutputTextbox.Content;
                    }
                    else
                    {
                        _selectionAborted = true;
                        return null;
                    }
                }
            }
            else if (markerInfo.DataType == DataTypes.Date)
            {
                TItemDbAccess<ObjectItem> objectItemAccess = new TItemDbAccess<ObjectItem>(_catalogueInfo);

                DateData dateData = (DateData)objectItemAccess.ReadItemCompleteByNameId(markerInfo.ObjectNameId).IData;
                // When no date picker is configured, the stored formatted date is inserted without
                // asking.
                if (!dateData.ShowDatePicker)
                {
                    result = new Content() { Type = Content.Types.Text, PlainText = Encoding.Default.GetBytes(dateData.GetDateFormatted()), Text = Encoding.Default.GetBytes(dateData.GetDateFormatted()) };
                }
                else
                {
                    using (Forms.Output.frmOutputDate frmOutputDate = new Forms.Output.frmOutputDate())
                    {
                        frmOutputDate.CatalogueInfo = _catalogueInfo;
                        frmOutputDate.NameId = markerInfo.ObjectNameId;
                        frmOutputDate.CaretPosition = _caretPosition;
                        frmOutputDate.ObjectName = markerInfo.ObjectName;

                        frmOutputDate.ShowDialog();
                        if (frmOutputDate.DialogResult == DialogResult.OK)
                        {
                            result = new Content() { Type = Content.Types.Text, PlainText = Encoding.Default.GetBytes(frmOutputDate.SelectedDate), Text = Encoding.Default.GetBytes(frmOutputDate.SelectedDate) };
                        }
                        else
                        {
                            _selectionAborted = true;
                            return null;
                        }
                    }
                }
            }

            // A value can contain placeholders of its own, so it is resolved recursively at the
            // same caret position; cancelling a nested one cancels this placeholder too.
            if (result != null)
            {
                if (TextMarkManager.Instance.GetMarkersFromText(result.GetPlainTextAsString(), _catalogueInfo).Count > 0)
                {
                    result = GetUserSelection(result, _caretPosition.X, _caretPosition.Y);
                    if (_selectionAborted)
                    {
                        return null;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only text box and combo box objects carry a content type to filter on; for other types
        /// every object of that type is returned.
        /// </summary>
        public List<(int nameId, string objectName)> GetObjectsOfDataTypeOfContentType(string dataType, Content.Types contentType, FbTransaction transaction = null)
        {
            List<(int nameId, string objectName)> results = new List<(int nameId, string objectName)>();

            List<(int nameId, string objectName)> containedObjects = GetObjectsOfDataType(dataType, transaction);

            if (dataType == nameof(TextBoxData) || dataType == nameof(ComboBoxData))
            {
                TItemDbAccess<ContentItem> itemAccess = new TItemDbAccess<ContentItem>(_catalogueInfo);

                foreach ((int nameId, string objectName) in containedObjects)
                {
                    // The savepoint transaction is used here rather than the transaction argument.
                    ContentItem contentItem = itemAccess.ReadItemCompleteByNameId(nameId, SavePointManager.Instance.GetCurrentTransaction());
                    if (contentItem != null)
                    {
                        if (contentItem.IData is TextBoxData textboxData)
                        {
                            if (textboxData.Type == contentType)
                            {
                                results.Add((nameId, objectName));
                            }
                        }
                        else if (contentItem.IData is ComboBoxData comboBoxData)
                        {
                            if (comboBoxData.Type == contentType)
                            {
                                results.Add((nameId, objectName));
                            }
                        }
                    }
                }
            }
            else
            {
                results = containedObjects;
            }

            return results;
        }

        public List<(int nameId, string objectName)> GetObjectsOfDataType(string dataType, FbTransaction transaction = null)
        {
            List<(int nameId, string objectName)> results = new List<(int nameId, string objectName)>();

            // DISTINCT leaves one row per name even when several objects share the same NameId.
            string cmdText = @"SELECT DISTINCT TBLOBJECTNAMES.OBJECTNAME, TBLOBJECTS.NAMEID " +
                             "FROM TBLOBJECTNAMES " +
                             "INNER JOIN TBLOBJECTS ON(TBLOBJECTNAMES.ID = TBLOBJECTS.NAMEID) " +
                             "WHERE TBLOBJECTS.ITEMDATATYPE = @DataType";

            FbConnection connection = null;
            FbCommand cmd = null;
            try
            {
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

                cmd.Parameters.AddWithValue("DataType", dataType);

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        results.Add(((int)reader["NAMEID"], (string)reader["OBJECTNAME"]));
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
                // A connection of its own is closed also when reading failed.
                if (transaction == null)
                {
                    connection?.Close();
                    connection?.Dispose();

                    cmd?.Dispose();
                }
            }

            return results;
        }

        /// <summary>
        /// Returns None when no row exists or parsing fails.
        /// </summary>
        public DataTypes GetDataType(int nameId, FbTransaction transaction = null)
        {
            DataTypes dataType = DataTypes.None;

            string cmdText = string.Format("Select ItemDataType From tblObjects Where NameId = {0}", nameId);

            FbConnection connection = null;
            FbCommand cmd = null;
            try
            {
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
                        string dataTypeAsString = (string)reader["ItemDataType"];
                        // The stored type name carries a four-character suffix that is cut off, so
                        // "DateData" parses as Date.
                        dataType = (DataTypes)Enum.Parse(typeof(DataTypes), dataTypeAsString.Substring(0, dataTypeAsString.Length - 4));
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
                // A connection of its own is closed also when reading failed.
                if (transaction == null)
                {
                    connection?.Close();
                    connection?.Dispose();

                    cmd?.Dispose();
                }
            }

            return dataType;
        }

        /// <summary>
        /// Collects the given id together with all of its descendant name ids, going down
        /// recursively.
        /// </summary>
        private List<int> GetContainedObjectNameIds(int parentId)
        {
            List<int> objectNameIds = new List<int>();
            string cmdText = string.Format("Select Id From tblObjectNames Where ParentId = {0}", parentId);

            try
            {
                using (FbCommand cmd = SavePointManager.Instance.GetNewCommand(cmdText))
                {

                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            objectNameIds.Add((int)reader["ID"]);
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + exc.Message);
            }

            foreach (int objectNameId in new List<int>(objectNameIds)) // iterate over new list to avoid exception "Collection was modified"
            {
                // Union removes duplicates, so an id is listed only once even if it is reached
                // again.
                objectNameIds = objectNameIds.Union(GetContainedObjectNameIds(objectNameId)).ToList();
            }
            // The parent is added last, after all its descendants.
            objectNameIds.Add(parentId);

            return objectNameIds;
        }

        public bool GetObjectsWithNameIdExists(int nameId)
        {
            bool result = false;
            string cmdText = string.Format("Select Count(*) From tblObjects Where NameId = {0}", nameId);

            try
            {
                using (FbCommand cmd = SavePointManager.Instance.GetNewCommand(cmdText))
                {
                    result = Convert.ToInt64(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception exc)
            {
                ErrorLog.Instance.Add(new ErrorLogItem(exc));
                MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + exc.Message);
            }

            return result;
        }

        /// <summary>
        /// Deletes the name rows and object rows of an id together with everything below it, using
        /// a separate connection outside the savepoint transaction. False when the database
        /// refused the delete; the failure has then been shown.
        /// </summary>
        public bool DeleteObjectsById(int id)
        {
            string objectIds = string.Join(", ", GetContainedObjectNameIds(id));

            using (FbConnection dbConnection = new FbConnection(_catalogueInfo.DBInfo.GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();

                    using (FbCommand cmd = new FbCommand("", dbConnection))
                    {
                        cmd.CommandText = @"Delete From tblObjectNames Where Id in (" + objectIds + ")";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = @"Delete From tblObjects Where NameId in (" + objectIds + ")";
                        cmd.ExecuteNonQuery();
                    }

                    dbConnection.Close();
                    return true;
                }
                catch (Exception exc)
                {
                    ErrorLog.Instance.Add(new ErrorLogItem(exc));
                    MessageBox.Show(MethodBase.GetCurrentMethod()?.ToString() + " - " + exc.Message);
                    return false;
                }
            }
        }
    }
}
