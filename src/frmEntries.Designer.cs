using TalvoVik.Languages;
using TalvoVik.Properties;

namespace TalvoVik
{
    partial class frmEntries
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.SplitContainer scVertical;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ImageList imgl16;
        private System.Windows.Forms.ToolStripStatusLabel lblStatusTotal;
        private System.Windows.Forms.ToolStripDropDownButton tbtnMenu;
        private System.Windows.Forms.SaveFileDialog dlgSaveFile;
        private GroupView vwGroup;
        private System.Windows.Forms.OpenFileDialog dlgOpenFile;
        private System.Windows.Forms.ToolStripTextBox tbSearch;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.SplitContainer scHorizontal;
        private EntriesView vwEntries;
        private UserControls.EntryInfoView vwEntryInfo;
        private System.Windows.Forms.ToolStripMenuItem tmiOptions;
        private System.Windows.Forms.ToolStripButton btnOrder;
        private System.Windows.Forms.ToolStripMenuItem tmiExit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnUpdate;
        private System.Windows.Forms.ToolStripButton tbtnShowObjectOverview;
        private System.Windows.Forms.ToolStripDropDownButton tbtnCatalog;
        private System.Windows.Forms.ToolStripMenuItem tmiNewCatalog;
        private System.Windows.Forms.ToolStripMenuItem tmiOpenCatalog;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem tmiNewSharedCatalogue;
        private System.Windows.Forms.ToolStripMenuItem tmiOpenSharedCatalogue;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem tmiRestoreDb;
        private System.Windows.Forms.ToolStripMenuItem tmiDeleteCatalogue;
        private System.Windows.Forms.ToolStripSeparator tmiLine3;
        private System.Windows.Forms.ToolStripMenuItem tmiAddRemoteCatalogue;
        private System.Windows.Forms.ToolStripMenuItem tmiRegister;
        private System.Windows.Forms.ToolStripMenuItem tmiHelp;
        private System.Windows.Forms.ToolStripMenuItem tmiInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem weiteresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miCreateErrorReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEntries));
            this.scVertical = new System.Windows.Forms.SplitContainer();
            this.scHorizontal = new System.Windows.Forms.SplitContainer();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tbtnMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.weiteresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miCreateErrorReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtnCatalog = new System.Windows.Forms.ToolStripDropDownButton();
            this.tmiNewCatalog = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiOpenCatalog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiNewSharedCatalogue = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiOpenSharedCatalogue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiRestoreDb = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiDeleteCatalogue = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiLine3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiAddRemoteCatalogue = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtnShowObjectOverview = new System.Windows.Forms.ToolStripButton();
            this.tbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnOrder = new System.Windows.Forms.ToolStripButton();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            this.imgl16 = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatusTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.vwGroup = new GroupView();
            this.vwEntries = new EntriesView();
            this.vwEntryInfo = new TalvoVik.UserControls.EntryInfoView();
            ((System.ComponentModel.ISupportInitialize)(this.scVertical)).BeginInit();
            this.scVertical.Panel1.SuspendLayout();
            this.scVertical.Panel2.SuspendLayout();
            this.scVertical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scHorizontal)).BeginInit();
            this.scHorizontal.Panel1.SuspendLayout();
            this.scHorizontal.Panel2.SuspendLayout();
            this.scHorizontal.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // scVertical
            // 
            resources.ApplyResources(this.scVertical, "scVertical");
            this.scVertical.Name = "scVertical";
            // 
            // scVertical.Panel1
            // 
            this.scVertical.Panel1.Controls.Add(this.vwGroup);
            resources.ApplyResources(this.scVertical.Panel1, "scVertical.Panel1");
            // 
            // scVertical.Panel2
            // 
            this.scVertical.Panel2.Controls.Add(this.scHorizontal);
            // 
            // scHorizontal
            // 
            resources.ApplyResources(this.scHorizontal, "scHorizontal");
            this.scHorizontal.Name = "scHorizontal";
            // 
            // scHorizontal.Panel1
            // 
            this.scHorizontal.Panel1.Controls.Add(this.vwEntries);
            // 
            // scHorizontal.Panel2
            // 
            this.scHorizontal.Panel2.Controls.Add(this.vwEntryInfo);
            // 
            // tsMain
            // 
            resources.ApplyResources(this.tsMain, "tsMain");
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnMenu,
            this.toolStripSeparator3,
            this.tbtnCatalog,
            this.toolStripSeparator5,
            this.tbtnShowObjectOverview,
            this.tbSearch,
            this.toolStripLabel1,
            this.btnOrder,
            this.btnUpdate});
            this.tsMain.Name = "tsMain";
            // 
            // tbtnMenu
            // 
            this.tbtnMenu.AutoToolTip = false;
            this.tbtnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiOptions,
            this.tmiRegister,
            this.tmiHelp,
            this.tmiInfo,
            this.toolStripSeparator2,
            this.weiteresToolStripMenuItem,
            this.toolStripSeparator1,
            this.tmiExit});
            this.tbtnMenu.Image = global::TalvoVik.Properties.Resources.main_menu;
            resources.ApplyResources(this.tbtnMenu, "tbtnMenu");
            this.tbtnMenu.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.tbtnMenu.Name = "tbtnMenu";
            // 
            // tmiOptions
            // 
            this.tmiOptions.Image = global::TalvoVik.Properties.Resources.gear;
            resources.ApplyResources(this.tmiOptions, "tmiOptions");
            this.tmiOptions.Name = "tmiOptions";
            this.tmiOptions.Click += new System.EventHandler(this.tmiOptions_Click);
            // 
            // tmiRegister
            // 
            this.tmiRegister.Image = global::TalvoVik.Properties.Resources.application_key16;
            resources.ApplyResources(this.tmiRegister, "tmiRegister");
            this.tmiRegister.Name = "tmiRegister";
            this.tmiRegister.Click += new System.EventHandler(this.tmiRegister_Click);
            // 
            // tmiHelp
            // 
            this.tmiHelp.Image = global::TalvoVik.Properties.Resources.help;
            resources.ApplyResources(this.tmiHelp, "tmiHelp");
            this.tmiHelp.Name = "tmiHelp";
            this.tmiHelp.Click += new System.EventHandler(this.tmiHelp_Click);
            // 
            // tmiInfo
            // 
            this.tmiInfo.Image = global::TalvoVik.Properties.Resources.application_info16;
            resources.ApplyResources(this.tmiInfo, "tmiInfo");
            this.tmiInfo.Name = "tmiInfo";
            this.tmiInfo.Click += new System.EventHandler(this.tmiInfo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // weiteresToolStripMenuItem
            // 
            this.weiteresToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCreateErrorReport});
            this.weiteresToolStripMenuItem.Name = "weiteresToolStripMenuItem";
            resources.ApplyResources(this.weiteresToolStripMenuItem, "weiteresToolStripMenuItem");
            // 
            // miCreateErrorReport
            // 
            this.miCreateErrorReport.Name = "miCreateErrorReport";
            resources.ApplyResources(this.miCreateErrorReport, "miCreateErrorReport");
            this.miCreateErrorReport.Click += new System.EventHandler(this.miCreateErrorReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tmiExit
            // 
            this.tmiExit.Image = global::TalvoVik.Properties.Resources.close_window;
            resources.ApplyResources(this.tmiExit, "tmiExit");
            this.tmiExit.Name = "tmiExit";
            this.tmiExit.Click += new System.EventHandler(this.tmiExit_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tbtnCatalog
            // 
            this.tbtnCatalog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiNewCatalog,
            this.tmiOpenCatalog,
            this.toolStripMenuItem3,
            this.tmiNewSharedCatalogue,
            this.tmiOpenSharedCatalogue,
            this.toolStripMenuItem4,
            this.tmiRestoreDb,
            this.tmiDeleteCatalogue,
            this.tmiLine3,
            this.tmiAddRemoteCatalogue});
            this.tbtnCatalog.Image = global::TalvoVik.Properties.Resources.folder_database1;
            resources.ApplyResources(this.tbtnCatalog, "tbtnCatalog");
            this.tbtnCatalog.Name = "tbtnCatalog";
            this.tbtnCatalog.DropDownOpening += new System.EventHandler(this.tbtnCatalog_DropDownOpening);
            // 
            // tmiNewCatalog
            // 
            this.tmiNewCatalog.Image = global::TalvoVik.Properties.Resources.document_add;
            resources.ApplyResources(this.tmiNewCatalog, "tmiNewCatalog");
            this.tmiNewCatalog.Name = "tmiNewCatalog";
            this.tmiNewCatalog.Click += new System.EventHandler(this.tmiNewCatalog_Click);
            // 
            // tmiOpenCatalog
            // 
            this.tmiOpenCatalog.Image = global::TalvoVik.Properties.Resources.document_open;
            resources.ApplyResources(this.tmiOpenCatalog, "tmiOpenCatalog");
            this.tmiOpenCatalog.Name = "tmiOpenCatalog";
            this.tmiOpenCatalog.Click += new System.EventHandler(this.tmiOpenCatalog_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // tmiNewSharedCatalogue
            // 
            this.tmiNewSharedCatalogue.Image = global::TalvoVik.Properties.Resources.document_add;
            resources.ApplyResources(this.tmiNewSharedCatalogue, "tmiNewSharedCatalogue");
            this.tmiNewSharedCatalogue.Name = "tmiNewSharedCatalogue";
            this.tmiNewSharedCatalogue.Click += new System.EventHandler(this.tmiNewSharedCatalogue_Click);
            // 
            // tmiOpenSharedCatalogue
            // 
            this.tmiOpenSharedCatalogue.Image = global::TalvoVik.Properties.Resources.document_open;
            resources.ApplyResources(this.tmiOpenSharedCatalogue, "tmiOpenSharedCatalogue");
            this.tmiOpenSharedCatalogue.Name = "tmiOpenSharedCatalogue";
            this.tmiOpenSharedCatalogue.Click += new System.EventHandler(this.tmiOpenSharedCatalogue_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // tmiRestoreDb
            // 
            this.tmiRestoreDb.Image = global::TalvoVik.Properties.Resources.history;
            resources.ApplyResources(this.tmiRestoreDb, "tmiRestoreDb");
            this.tmiRestoreDb.Name = "tmiRestoreDb";
            this.tmiRestoreDb.Click += new System.EventHandler(this.tmiRestoreDb_Click);
            // 
            // tmiDeleteCatalogue
            // 
            this.tmiDeleteCatalogue.Image = global::TalvoVik.Properties.Resources.document_delete;
            resources.ApplyResources(this.tmiDeleteCatalogue, "tmiDeleteCatalogue");
            this.tmiDeleteCatalogue.Name = "tmiDeleteCatalogue";
            this.tmiDeleteCatalogue.Click += new System.EventHandler(this.tmiDeleteCatalogue_Click);
            // 
            // tmiLine3
            // 
            this.tmiLine3.Name = "tmiLine3";
            resources.ApplyResources(this.tmiLine3, "tmiLine3");
            // 
            // tmiAddRemoteCatalogue
            // 
            this.tmiAddRemoteCatalogue.Image = global::TalvoVik.Properties.Resources.database_internet;
            resources.ApplyResources(this.tmiAddRemoteCatalogue, "tmiAddRemoteCatalogue");
            this.tmiAddRemoteCatalogue.Name = "tmiAddRemoteCatalogue";
            this.tmiAddRemoteCatalogue.Click += new System.EventHandler(this.tmiAddRemoteCatalogue_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tbtnShowObjectOverview
            // 
            this.tbtnShowObjectOverview.Image = global::TalvoVik.Properties.Resources.window_search;
            resources.ApplyResources(this.tbtnShowObjectOverview, "tbtnShowObjectOverview");
            this.tbtnShowObjectOverview.Name = "tbtnShowObjectOverview";
            this.tbtnShowObjectOverview.Click += new System.EventHandler(this.tbtnShowObjectOverview_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbSearch, "tbSearch");
            this.tbSearch.Margin = new System.Windows.Forms.Padding(1, 0, 5, 0);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Image = Resources.zoom;
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // btnOrder
            // 
            this.btnOrder.Image = global::TalvoVik.Properties.Resources.shopping;
            resources.ApplyResources(this.btnOrder, "btnOrder");
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // imgl16
            // 
            this.imgl16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgl16.ImageStream")));
            this.imgl16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgl16.Images.SetKeyName(0, "folder.png");
            this.imgl16.Images.SetKeyName(1, "document_text.png");
            this.imgl16.Images.SetKeyName(2, "document_text_picture.png");
            this.imgl16.Images.SetKeyName(3, "documents-internet.png");
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusTotal});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblStatusTotal
            // 
            this.lblStatusTotal.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatusTotal.Image = global::TalvoVik.Properties.Resources.gray_log_entries;
            resources.ApplyResources(this.lblStatusTotal, "lblStatusTotal");
            this.lblStatusTotal.Name = "lblStatusTotal";
            // 
            // dlgSaveFile
            // 
            this.dlgSaveFile.DefaultExt = "db";
            resources.ApplyResources(this.dlgSaveFile, "dlgSaveFile");
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.DefaultExt = "db";
            resources.ApplyResources(this.dlgOpenFile, "dlgOpenFile");
            // 
            // vwGroup
            // 
            resources.ApplyResources(this.vwGroup, "vwGroup");
            this.vwGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vwGroup.Name = "vwGroup";
            // 
            // vwEntries
            // 
            resources.ApplyResources(this.vwEntries, "vwEntries");
            this.vwEntries.GroupView = null;
            this.vwEntries.Name = "vwEntries";
            // 
            // vwEntryInfo
            // 
            this.vwEntryInfo.BackColor = System.Drawing.SystemColors.Control;
            this.vwEntryInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.vwEntryInfo, "vwEntryInfo");
            this.vwEntryInfo.LeftColumnWidth = 220;
            this.vwEntryInfo.Name = "vwEntryInfo";
            // 
            // frmEntries
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.scVertical);
            this.Controls.Add(this.tsMain);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Name = "frmEntries";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEntries_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEntries_FormClosed);
            this.Load += new System.EventHandler(this.frmEntries_Load);
            this.Shown += new System.EventHandler(this.frmEntries_Shown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmEntries_KeyUp);
            this.Resize += new System.EventHandler(this.frmEntries_Resize);
            this.scVertical.Panel1.ResumeLayout(false);
            this.scVertical.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scVertical)).EndInit();
            this.scVertical.ResumeLayout(false);
            this.scHorizontal.Panel1.ResumeLayout(false);
            this.scHorizontal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scHorizontal)).EndInit();
            this.scHorizontal.ResumeLayout(false);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
