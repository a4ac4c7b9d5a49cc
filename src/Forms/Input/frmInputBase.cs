using System;
using System.Drawing;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Languages;
using TalvoVik.UserControls;

namespace TalvoVik.Forms.Input
{
    /// <summary>
    /// Frame shared by the object dialogs: the object's name on top, the data of its kind in
    /// pnlData, OK, Cancel and Delete below. All reads and writes go through the transaction the
    /// caller opened (and set a save point in), so Cancel leaves undoing to the caller; OK with no
    /// tblObjects row left under NameId tells the caller the object was deleted.
    /// </summary>
    internal abstract class frmInputBase : Form, IObjectInput
    {
        private readonly DataTypes _dataType;
        protected readonly ObjectDescriptionView vwDescription = new ObjectDescriptionView { Dock = DockStyle.Fill };
        protected readonly Panel pnlData = new Panel { Dock = DockStyle.Fill, Padding = new Padding(3) };
        protected readonly Button btnOk = new Button { Text = "OK", AutoSize = true };
        protected readonly Button btnCancel = new Button { Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };
        protected readonly Button btnDelete = new Button { Text = GlobalStrings.ObjektLöschen, AutoSize = true, Margin = new Padding(3, 3, 40, 3) };

        public CatalogueInfo CatalogueInfo { get; set; }
        public int NameId { get; set; }
        public int ParentId { get; set; }
        public Content.Types ContentType { get; set; }

        protected frmInputBase(DataTypes dataType, Size clientSize)
        {
            _dataType = dataType;
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            ClientSize = clientSize;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnDelete);

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3, Padding = new Padding(6) };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(vwDescription, 0, 0);
            table.Controls.Add(pnlData, 0, 1);
            table.Controls.Add(buttons, 0, 2);
            Controls.Add(table);

            btnOk.Click += btnOk_Click;
            btnDelete.Click += btnDelete_Click;
        }

        protected FirebirdSql.Data.FirebirdClient.FbTransaction Transaction => SavePointManager.Instance.GetCurrentTransaction();

        /// <summary>
        /// Fills the controls from the stored rows, or with defaults for a new object.
        /// </summary>
        protected abstract void LoadData();

        /// <summary>
        /// Writes the rows; false (after telling the user why) keeps the dialog open.
        /// </summary>
        protected abstract bool SaveData();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string name = new ObjectNameManager(CatalogueInfo).GetNameById(NameId, Transaction);
            vwDescription.OriginalObjectName = name;
            vwDescription.ObjectName = name;
            Text = Data.GetDescription(_dataType) + ": " + name;
            LoadData();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (vwDescription.ObjectName.Length == 0)
            {
                MessageBox.Show(GlobalStrings.NameIstPflichtfeld, GlobalStrings.Hinweis);
                return;
            }
            // UpdateFormName tells the user which characters are not allowed.
            if (vwDescription.GetHasObjectNameChanged() && !new ObjectNameManager(CatalogueInfo).UpdateFormName(NameId, vwDescription.ObjectName))
                return;
            if (!SaveData())
                return;
            DialogResult = DialogResult.OK;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format(GlobalStrings.ObjektXWirklichLöschen, vwDescription.OriginalObjectName), GlobalStrings.Bestätigung, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DeleteObject();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Removes every tblObjects row of this name; the caller then drops the marker.
        /// </summary>
        internal void DeleteObject()
        {
            var access = new TItemDbAccess<ObjectItem>(CatalogueInfo);
            foreach (ObjectItem item in access.ReadItems(NameId, Transaction))
                access.DeleteItem(item.Id);
        }
    }
}
