using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik.UserControls
{
    public partial class QualificationView : UserControl, IQualificationView
    {
        public QualificationView()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        public event EventHandler OnChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<QualificationItem> QualificationItems
        {
            get
            {
                List<QualificationItem> qualificationItems = new List<QualificationItem>();
                // Controls are walked backwards because Dock.Top stacks the highest index at the
                // top. The result is therefore in display order.
                for (int i = pnlClient.Controls.Count - 1; i >= 0; i--)
                {
                    // Every child is assumed to be a QualificationItemView; any other control
                    // would give null here and throw.
                    qualificationItems.Add((pnlClient.Controls[i] as QualificationItemView).QualificationItem);
                }
                return qualificationItems;
            }

            set
            {
                // The old rows are disposed; Dispose also takes each one out of the panel.
                for (int i = pnlClient.Controls.Count - 1; i >= 0; i--)
                {
                    pnlClient.Controls[i].Dispose();
                }
                pnlClient.Controls.Clear();
                foreach (QualificationItem item in value)
                {
                    AddItemView(item);
                }
                // At least one empty row always remains so there is something to edit.
                if (pnlClient.Controls.Count == 0)
                {
                    AddItemView(new QualificationItem());
                }
            }
        }

        public void AddItemView(QualificationItem item)
        {
            // Clear and re-add so the new view sits at index 0. With Dock.Top it then appears
            // below the existing rows.
            var ctls = new QualificationItemView[pnlClient.Controls.Count];
            pnlClient.Controls.CopyTo(ctls, 0);
            pnlClient.Controls.Clear();
            var itemView = new QualificationItemView()
            {
                QualificationItem = item,
                ParentView = this,
            };
            itemView.Dock = DockStyle.Top;
            itemView.OnChanged += (object o, EventArgs e) => { OnChanged?.Invoke(this, EventArgs.Empty); };
            pnlClient.Controls.Add(itemView);
            pnlClient.Controls.AddRange(ctls);
            // Also raised once per item while the QualificationItems setter runs.
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        public int GetCount()
        {
            int count = 0;
            // Only rows with a non-blank path or title count. Each call rebuilds the item list.
            foreach (QualificationItem item in QualificationItems)
            {
                if (!String.IsNullOrWhiteSpace(item.ExecutablePathItem.Value) || !String.IsNullOrWhiteSpace(item.WindowTitleItem.Value)) { count++; }
            }


            return count;
        }

        public void RemoveItemView(QualificationItemView view)
        {
            pnlClient.Controls.Remove(view);
            view.Dispose();
            OnChanged?.Invoke(this, EventArgs.Empty);
            if (pnlClient.Controls.Count == 0)
            {
                AddItemView(new QualificationItem());
            }
        }
    }
}
