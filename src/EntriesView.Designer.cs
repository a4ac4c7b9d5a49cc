namespace TalvoVik
{
    partial class EntriesView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntriesView));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.miDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lvEntries = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colAutotext = new System.Windows.Forms.ColumnHeader();
            this.colHotKey = new System.Windows.Forms.ColumnHeader();
            this.colFormat = new System.Windows.Forms.ColumnHeader();
            this.colComment = new System.Windows.Forms.ColumnHeader();
            this.imgl16 = new System.Windows.Forms.ImageList(this.components);
            this.tpnlEntries = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tbtnNewEntry = new System.Windows.Forms.ToolStripButton();
            this.tbtnEditEntry = new System.Windows.Forms.ToolStripButton();
            this.tbtnCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.tbtnDuplicate = new System.Windows.Forms.ToolStripButton();
            this.tbtnDeleteEntry = new System.Windows.Forms.ToolStripButton();
            this.lblCaption = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.tpnlEntries.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAdd,
            this.miEdit,
            this.miCopyToClipboard,
            this.miDuplicate,
            this.miDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // miAdd
            // 
            this.miAdd.Image = global::TalvoVik.Properties.Resources.document_add;
            resources.ApplyResources(this.miAdd, "miAdd");
            this.miAdd.Name = "miAdd";
            this.miAdd.Click += new System.EventHandler(this.tbtnNewEntry_Click);
            // 
            // miEdit
            // 
            this.miEdit.Image = global::TalvoVik.Properties.Resources.document_edit;
            resources.ApplyResources(this.miEdit, "miEdit");
            this.miEdit.Name = "miEdit";
            this.miEdit.Click += new System.EventHandler(this.tbtnEditEntry_Click);
            // 
            // miCopyToClipboard
            // 
            this.miCopyToClipboard.Image = global::TalvoVik.Properties.Resources.clipboard_import;
            resources.ApplyResources(this.miCopyToClipboard, "miCopyToClipboard");
            this.miCopyToClipboard.Name = "miCopyToClipboard";
            this.miCopyToClipboard.Click += new System.EventHandler(this.tbtnCopyToClipboard_Click);
            // 
            // miDuplicate
            // 
            this.miDuplicate.Image = global::TalvoVik.Properties.Resources.documents_add2;
            resources.ApplyResources(this.miDuplicate, "miDuplicate");
            this.miDuplicate.Name = "miDuplicate";
            this.miDuplicate.Click += new System.EventHandler(this.tbtnDuplicate_Click);
            // 
            // miDelete
            // 
            this.miDelete.Image = global::TalvoVik.Properties.Resources.document_delete;
            resources.ApplyResources(this.miDelete, "miDelete");
            this.miDelete.Name = "miDelete";
            this.miDelete.Click += new System.EventHandler(this.tbtnDeleteEntry_Click);
            // 
            // lvEntries
            // 
            this.lvEntries.CheckBoxes = true;
            this.lvEntries.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colAutotext,
            this.colHotKey,
            this.colFormat,
            this.colComment});
            this.lvEntries.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.lvEntries, "lvEntries");
            this.lvEntries.FullRowSelect = true;
            this.lvEntries.HideSelection = false;
            this.lvEntries.MultiSelect = false;
            this.lvEntries.Name = "lvEntries";
            this.lvEntries.SmallImageList = this.imgl16;
            this.lvEntries.UseCompatibleStateImageBehavior = false;
            this.lvEntries.View = System.Windows.Forms.View.Details;
            this.lvEntries.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvEntries_ItemCheck);
            this.lvEntries.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvEntries_ItemChecked);
            this.lvEntries.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvEntries_ItemDrag);
            this.lvEntries.SelectedIndexChanged += new System.EventHandler(this.lvEntries_SelectedIndexChanged);
            this.lvEntries.Click += new System.EventHandler(this.lvEntries_Click);
            this.lvEntries.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvEntries_KeyUp);
            this.lvEntries.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvEntries_MouseDoubleClick);
            this.lvEntries.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvEntries_MouseDown);
            this.lvEntries.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvEntries_MouseUp);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            // 
            // colAutotext
            // 
            resources.ApplyResources(this.colAutotext, "colAutotext");
            // 
            // colHotKey
            // 
            resources.ApplyResources(this.colHotKey, "colHotKey");
            // 
            // colFormat
            // 
            resources.ApplyResources(this.colFormat, "colFormat");
            // 
            // colComment
            // 
            resources.ApplyResources(this.colComment, "colComment");
            // 
            // imgl16
            // 
            this.imgl16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgl16.ImageStream")));
            this.imgl16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgl16.Images.SetKeyName(0, "orientation_portrait.png");
            this.imgl16.Images.SetKeyName(1, "page_color.png");
            this.imgl16.Images.SetKeyName(2, "page-internet.png");
            // 
            // tpnlEntries
            // 
            resources.ApplyResources(this.tpnlEntries, "tpnlEntries");
            this.tpnlEntries.Controls.Add(this.toolStrip3, 0, 1);
            this.tpnlEntries.Controls.Add(this.lblCaption, 0, 0);
            this.tpnlEntries.Name = "tpnlEntries";
            // 
            // toolStrip3
            // 
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnNewEntry,
            this.tbtnEditEntry,
            this.tbtnCopyToClipboard,
            this.tbtnDuplicate,
            this.tbtnDeleteEntry});
            this.toolStrip3.Name = "toolStrip3";
            // 
            // tbtnNewEntry
            // 
            this.tbtnNewEntry.Image = global::TalvoVik.Properties.Resources.document_add;
            resources.ApplyResources(this.tbtnNewEntry, "tbtnNewEntry");
            this.tbtnNewEntry.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.tbtnNewEntry.Name = "tbtnNewEntry";
            this.tbtnNewEntry.Click += new System.EventHandler(this.tbtnNewEntry_Click);
            // 
            // tbtnEditEntry
            // 
            this.tbtnEditEntry.Image = global::TalvoVik.Properties.Resources.document_edit;
            resources.ApplyResources(this.tbtnEditEntry, "tbtnEditEntry");
            this.tbtnEditEntry.Name = "tbtnEditEntry";
            this.tbtnEditEntry.Click += new System.EventHandler(this.tbtnEditEntry_Click);
            // 
            // tbtnCopyToClipboard
            // 
            this.tbtnCopyToClipboard.Image = global::TalvoVik.Properties.Resources.clipboard_import;
            resources.ApplyResources(this.tbtnCopyToClipboard, "tbtnCopyToClipboard");
            this.tbtnCopyToClipboard.Name = "tbtnCopyToClipboard";
            this.tbtnCopyToClipboard.Click += new System.EventHandler(this.tbtnCopyToClipboard_Click);
            // 
            // tbtnDuplicate
            // 
            this.tbtnDuplicate.Image = global::TalvoVik.Properties.Resources.documents_add2;
            resources.ApplyResources(this.tbtnDuplicate, "tbtnDuplicate");
            this.tbtnDuplicate.Name = "tbtnDuplicate";
            this.tbtnDuplicate.Click += new System.EventHandler(this.tbtnDuplicate_Click);
            // 
            // tbtnDeleteEntry
            // 
            this.tbtnDeleteEntry.Image = global::TalvoVik.Properties.Resources.document_delete;
            resources.ApplyResources(this.tbtnDeleteEntry, "tbtnDeleteEntry");
            this.tbtnDeleteEntry.Name = "tbtnDeleteEntry";
            this.tbtnDeleteEntry.Click += new System.EventHandler(this.tbtnDeleteEntry_Click);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // EntriesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lvEntries);
            this.Controls.Add(this.tpnlEntries);
            this.DoubleBuffered = true;
            this.Name = "EntriesView";
            this.contextMenuStrip1.ResumeLayout(false);
            this.tpnlEntries.ResumeLayout(false);
            this.tpnlEntries.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miAdd;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ListView lvEntries;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colAutotext;
        private System.Windows.Forms.ColumnHeader colFormat;
        private System.Windows.Forms.ColumnHeader colComment;
        private System.Windows.Forms.TableLayoutPanel tpnlEntries;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tbtnNewEntry;
        private System.Windows.Forms.ToolStripButton tbtnEditEntry;
        private System.Windows.Forms.ToolStripButton tbtnDeleteEntry;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ColumnHeader colHotKey;
        private System.Windows.Forms.ImageList imgl16;
        private System.Windows.Forms.ToolStripButton tbtnCopyToClipboard;
        private System.Windows.Forms.ToolStripMenuItem miCopyToClipboard;
        private System.Windows.Forms.ToolStripButton tbtnDuplicate;
        private System.Windows.Forms.ToolStripMenuItem miDuplicate;
    }
}
