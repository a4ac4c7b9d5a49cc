namespace TalvoVik.Forms.Selection
{
    partial class frmSelectionListEntries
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionListEntries));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.lblCurrentGroup = new System.Windows.Forms.Label();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbtnPin = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.dgvGroups = new System.Windows.Forms.DataGridView();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTextShortcut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyboardShortcut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblEntryCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.imgl16 = new System.Windows.Forms.ImageList(this.components);
            this.tmrHandle = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlDescription, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tsMain, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvGroups, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.statusStrip1, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlDescription
            // 
            resources.ApplyResources(this.pnlDescription, "pnlDescription");
            this.pnlDescription.Controls.Add(this.lblCurrentGroup);
            this.pnlDescription.Name = "pnlDescription";
            // 
            // lblCurrentGroup
            // 
            this.lblCurrentGroup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this.lblCurrentGroup, "lblCurrentGroup");
            this.lblCurrentGroup.ForeColor = System.Drawing.Color.DimGray;
            this.lblCurrentGroup.Name = "lblCurrentGroup";
            // 
            // tsMain
            // 
            resources.ApplyResources(this.tsMain, "tsMain");
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbSearch,
            this.toolStripLabel1,
            this.cbtnPin,
            this.toolStripSeparator1,
            this.btnPrev,
            this.btnNext});
            this.tsMain.Name = "tsMain";
            // 
            // tbSearch
            // 
            this.tbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSearch.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.tbSearch.Name = "tbSearch";
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Image = global::TalvoVik.Properties.Resources.zoom;
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // cbtnPin
            // 
            this.cbtnPin.CheckOnClick = true;
            this.cbtnPin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cbtnPin.Image = global::TalvoVik.Properties.Resources.pin_green;
            resources.ApplyResources(this.cbtnPin, "cbtnPin");
            this.cbtnPin.Margin = new System.Windows.Forms.Padding(7, 1, 0, 2);
            this.cbtnPin.Name = "cbtnPin";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnPrev
            // 
            this.btnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrev.Image = global::TalvoVik.Properties.Resources.arrow_left;
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = global::TalvoVik.Properties.Resources.arrow_right;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // dgvGroups
            // 
            this.dgvGroups.AllowUserToAddRows = false;
            this.dgvGroups.AllowUserToDeleteRows = false;
            this.dgvGroups.AllowUserToResizeColumns = false;
            this.dgvGroups.AllowUserToResizeRows = false;
            this.dgvGroups.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGroups.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGroups.ColumnHeadersVisible = false;
            this.dgvGroups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colGroupName,
            this.colTextShortcut,
            this.colKeyboardShortcut});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGroups.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvGroups, "dgvGroups");
            this.dgvGroups.Name = "dgvGroups";
            this.dgvGroups.ReadOnly = true;
            this.dgvGroups.RowHeadersVisible = false;
            this.dgvGroups.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGroups.VirtualMode = true;
            this.dgvGroups.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroups_CellDoubleClick);
            this.dgvGroups.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvGroups_CellToolTipTextNeeded);
            this.dgvGroups.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvGroups_CellValueNeeded);
            this.dgvGroups.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvGroups_KeyDown);
            // 
            // colIcon
            // 
            this.colIcon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colGroupName
            // 
            this.colGroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colGroupName, "colGroupName");
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.ReadOnly = true;
            this.colGroupName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colTextShortcut
            // 
            this.colTextShortcut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.colTextShortcut.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.colTextShortcut, "colTextShortcut");
            this.colTextShortcut.Name = "colTextShortcut";
            this.colTextShortcut.ReadOnly = true;
            this.colTextShortcut.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colKeyboardShortcut
            // 
            this.colKeyboardShortcut.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.colKeyboardShortcut.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colKeyboardShortcut, "colKeyboardShortcut");
            this.colKeyboardShortcut.Name = "colKeyboardShortcut";
            this.colKeyboardShortcut.ReadOnly = true;
            this.colKeyboardShortcut.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblEntryCount});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblEntryCount
            // 
            this.lblEntryCount.ForeColor = System.Drawing.Color.DimGray;
            this.lblEntryCount.Image = global::TalvoVik.Properties.Resources.gray_log_entries;
            resources.ApplyResources(this.lblEntryCount, "lblEntryCount");
            this.lblEntryCount.Name = "lblEntryCount";
            // 
            // imgl16
            // 
            this.imgl16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgl16.ImageStream")));
            this.imgl16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgl16.Images.SetKeyName(0, "folder.png");
            this.imgl16.Images.SetKeyName(1, "document_text.png");
            this.imgl16.Images.SetKeyName(2, "document_text_picture.png");
            this.imgl16.Images.SetKeyName(3, "documents-internet.png");
            this.imgl16.Images.SetKeyName(4, "folder_inactive.png");
            this.imgl16.Images.SetKeyName(5, "folder_database.png");
            this.imgl16.Images.SetKeyName(6, "folder-share.png");
            this.imgl16.Images.SetKeyName(7, "folder-internet.png");
            this.imgl16.Images.SetKeyName(8, "folder-db-inactiv.png");
            this.imgl16.Images.SetKeyName(9, "folder-share-inactiv.png");
            this.imgl16.Images.SetKeyName(10, "folder-internet-inactiv.png");
            // 
            // tmrHandle
            // 
            this.tmrHandle.Tick += new System.EventHandler(this.tmrHandle_Tick);
            // 
            // frmSelectionListEntries
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectionListEntries";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.frmSelectionListGroups_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectionListEntries_FormClosing);
            this.Load += new System.EventHandler(this.frmSelectionListGroups_Load);
            this.Shown += new System.EventHandler(this.frmSelectionListEntries_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlDescription.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroups)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvGroups;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripTextBox tbSearch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnPrev;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label lblCurrentGroup;
        private System.Windows.Forms.ImageList imgl16;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblEntryCount;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTextShortcut;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyboardShortcut;
        private System.Windows.Forms.ToolStripButton cbtnPin;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Timer tmrHandle;
    }
}
