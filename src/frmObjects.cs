using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Languages;
using TalvoVik.UserControls.Objects;

namespace TalvoVik
{
    /// <summary>
    /// Overview of a catalogue's placeholder objects: those embedded in phrases or other objects,
    /// and those nothing uses any more. The filter applies to the object names on both pages.
    /// </summary>
    public class frmObjects : Form
    {
        private CatalogueInfo _catalogueInfo;
        private readonly ComboBox cbCatalogues = new ComboBox { Name = "cbCatalogues", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250, DisplayMember = "DisplayName" };
        private readonly TextBox tbFilter = new TextBox { Name = "tbFilter", Width = 200 };
        private readonly TabControl tcMain = new TabControl { Name = "tcMain", Dock = DockStyle.Fill };
        private readonly TabPage tpgInUse = new TabPage(GlobalStrings.ObjekteInVerwendung);
        private readonly TabPage tpgNotInUse = new TabPage(GlobalStrings.ObjekteOhneVerwendung);
        private readonly ObjectsInUseView vwInUse = new ObjectsInUseView { Name = "vwInUse", Dock = DockStyle.Fill };
        private readonly ObjectsNotInUseView vwNotInUse = new ObjectsNotInUseView { Name = "vwNotInUse", Dock = DockStyle.Fill };

        public frmObjects()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            Text = GlobalStrings.Objektübersicht;
            ClientSize = new Size(760, 500);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            var btnClose = new Button { Text = GlobalStrings.Schließen, AutoSize = true, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right };
            CancelButton = btnClose;

            var top = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            top.Controls.AddRange(new Control[]
            {
                new Label { Text = GlobalStrings.Katalog + ":", AutoSize = true, Anchor = AnchorStyles.Left },
                cbCatalogues,
                new Label { Text = "Filter:", AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(15, 3, 3, 3) },
                tbFilter
            });

            tpgInUse.Controls.Add(vwInUse);
            tpgNotInUse.Controls.Add(vwNotInUse);
            tcMain.TabPages.AddRange(new[] { tpgInUse, tpgNotInUse });

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3, Padding = new Padding(6) };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(top, 0, 0);
            table.Controls.Add(tcMain, 0, 1);
            table.Controls.Add(btnClose, 0, 2);
            Controls.Add(table);

            // The counts cover the filtered objects of each page.
            vwInUse.OnTotalCountChanged = (s, count) => tpgInUse.Text = $"{GlobalStrings.ObjekteInVerwendung} ({count})";
            vwNotInUse.OnTotalCountChanged = (s, count) => tpgNotInUse.Text = $"{GlobalStrings.ObjekteOhneVerwendung} ({count})";

            // Only reachable catalogues can be read. They are probed now, as the main window does:
            // Available is set at the start only, and stays false for a catalogue added since.
            foreach (CatalogueInfo catalogueInfo in Catalogues.Instance.List.Where(c => c.GetIsDatabaseAvailable()))
            {
                cbCatalogues.Items.Add(catalogueInfo.DBInfo);
            }

            cbCatalogues.SelectedIndexChanged += cbCatalogues_SelectedIndexChanged;
            tbFilter.TextChanged += tbFilter_TextChanged;
            tcMain.SelectedIndexChanged += tcMain_SelectedIndexChanged;
            Load += (s, e) =>
            {
                if (cbCatalogues.Items.Count > 0)
                    cbCatalogues.SelectedIndex = 0;
            };
        }

        private void cbCatalogues_SelectedIndexChanged(object sender, EventArgs e)
        {
            _catalogueInfo = Catalogues.Instance.GetCatalogueInfoByName(((DataBaseInfo)cbCatalogues.SelectedItem).Database);
            vwInUse.Update(_catalogueInfo);
            vwNotInUse.Update(_catalogueInfo);
        }

        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            // Both views need a catalogue before they can filter; Update keeps the filter.
            if (_catalogueInfo == null) return;

            vwInUse.FilterText = tbFilter.Text;
            vwNotInUse.FilterText = tbFilter.Text;
        }

        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_catalogueInfo == null) return;

            // The page shown is read again, since editing on the other page can change which
            // objects are in use. It takes the list width of the page left, so the lists line up.
            if (tcMain.SelectedTab == tpgInUse)
            {
                vwInUse.Update(_catalogueInfo);
                vwInUse.SplitterDistance = vwNotInUse.SplitterDistance;
            }
            else
            {
                vwNotInUse.Update(_catalogueInfo);
                vwNotInUse.SplitterDistance = vwInUse.SplitterDistance;
            }
        }
    }
}
