using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Classes;
using TalvoVik.Languages;
using TalvoVik.UserControls;

namespace TalvoVik.Forms.Input
{
    /// <summary>
    /// Edits a choice list object: its choices in order, each with a caption and a content. Stored
    /// as one ContentItem holding ComboBoxData per choice, all under the object's NameId, ItemIndex
    /// giving the order.
    /// </summary>
    internal class frmInputCombobox : frmInputBase
    {
        private readonly ListBox lbItems = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, FormattingEnabled = true };
        private readonly EditorLabelView vwItem = new EditorLabelView { Dock = DockStyle.Fill };
        private readonly Button btnAdd = new Button { Text = GlobalStrings.Neu, AutoSize = true };
        private readonly Button btnRemove = new Button { Text = GlobalStrings.Löschen, AutoSize = true };
        private readonly Button btnUp = new Button { Text = GlobalStrings.NachOben, AutoSize = true };
        private readonly Button btnDown = new Button { Text = GlobalStrings.NachUnten, AutoSize = true };

        /// <summary>
        /// Stored rows of choices removed in this dialog; deleted on OK.
        /// </summary>
        private readonly List<int> _removedIds = new List<int>();
        /// <summary>
        /// The choice shown in vwItem; its edits are taken back before another one is shown.
        /// </summary>
        private int _shownIndex = -1;
        /// <summary>
        /// Set while the list is changed in code, so its selection events are ignored.
        /// </summary>
        private bool _filling = false;

        public frmInputCombobox() : base(DataTypes.ComboBox, new Size(760, 480))
        {
            vwDescription.ShowWindowTitleTextBox = false;
            AcceptButton = null;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnRemove, btnUp, btnDown });
            var left = new Panel { Dock = DockStyle.Left, Width = 230 };
            left.Controls.Add(lbItems);
            left.Controls.Add(buttons);
            pnlData.Controls.Add(vwItem);
            pnlData.Controls.Add(left);

            lbItems.Format += (s, e) => e.Value = ((ComboBoxData)((ContentItem)e.ListItem).IData).Label;
            lbItems.SelectedIndexChanged += lbItems_SelectedIndexChanged;
            vwItem.ContentChanged += (s, e) => TakeShownItem();
            btnAdd.Click += (s, e) => AddItem();
            btnRemove.Click += btnRemove_Click;
            btnUp.Click += (s, e) => MoveItem(-1);
            btnDown.Click += (s, e) => MoveItem(1);
        }

        protected override void LoadData()
        {
            IDisplayContent editor = vwItem.GetIDisplayContent();
            editor.SetCatalogueInfo(CatalogueInfo);
            // Objects placed in a choice belong to this object.
            editor.SetParentId(NameId);

            var items = new TItemDbAccess<ContentItem>(CatalogueInfo).ReadItems(NameId, Transaction)
                .OrderBy(i => ((ComboBoxData)i.IData).ItemIndex).ToArray();
            lbItems.Items.AddRange(items);
            if (items.Length == 0)
                AddItem();
            else
                ShowItem(0);
        }

        /// <summary>
        /// Takes the edits of the shown choice back into the list, which also shows an edited
        /// caption there.
        /// </summary>
        private void TakeShownItem()
        {
            if (_shownIndex < 0)
                return;
            _filling = true;
            lbItems.Items[_shownIndex] = vwItem.GetContentItem();
            lbItems.SelectedIndex = _shownIndex;
            _filling = false;
        }

        /// <summary>
        /// Selects the choice and shows it in vwItem; -1 empties vwItem.
        /// </summary>
        private void ShowItem(int index)
        {
            _filling = true;
            lbItems.SelectedIndex = index;
            _filling = false;
            _shownIndex = index;
            vwItem.Enabled = btnRemove.Enabled = index >= 0;
            if (index >= 0)
                vwItem.SetContentItem((ContentItem)lbItems.Items[index]);
            else
                vwItem.Reset();
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_filling || lbItems.SelectedIndex == _shownIndex)
                return;
            int index = lbItems.SelectedIndex;
            TakeShownItem();
            ShowItem(index);
        }

        private void AddItem()
        {
            TakeShownItem();
            lbItems.Items.Add(new ContentItem { NameId = NameId, IData = new ComboBoxData { Type = ContentType }, Text = new byte[0], PlainText = new byte[0] });
            ShowItem(lbItems.Items.Count - 1);
            vwItem.SetFocusToTextBox();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = _shownIndex;
            var item = (ContentItem)lbItems.Items[index];
            if (item.Id != ObjectItem.cNewId)
                _removedIds.Add(item.Id);
            _shownIndex = -1;
            _filling = true;
            lbItems.Items.RemoveAt(index);
            _filling = false;
            ShowItem(Math.Min(index, lbItems.Items.Count - 1));
        }

        private void MoveItem(int step)
        {
            int index = _shownIndex;
            if (index < 0 || index + step < 0 || index + step >= lbItems.Items.Count)
                return;
            TakeShownItem();
            object item = lbItems.Items[index];
            _shownIndex = -1;
            _filling = true;
            lbItems.Items.RemoveAt(index);
            lbItems.Items.Insert(index + step, item);
            _filling = false;
            ShowItem(index + step);
        }

        protected override bool SaveData()
        {
            TakeShownItem();
            var access = new TItemDbAccess<ContentItem>(CatalogueInfo);
            for (int i = 0; i < lbItems.Items.Count; i++)
            {
                var item = (ContentItem)lbItems.Items[i];
                ((ComboBoxData)item.IData).ItemIndex = i;
                access.SaveItem(item);
            }
            _removedIds.ForEach(access.DeleteItem);
            _removedIds.Clear();
            return true;
        }
    }
}
