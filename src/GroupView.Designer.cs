namespace TalvoVik
{
    partial class GroupView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupView));
            this.tpnlGroups = new System.Windows.Forms.TableLayoutPanel();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tbtnNewGroup = new System.Windows.Forms.ToolStripButton();
            this.tbtnEditGroup = new System.Windows.Forms.ToolStripButton();
            this.tbtnDuplicate = new System.Windows.Forms.ToolStripButton();
            this.tbtnDeleteGroup = new System.Windows.Forms.ToolStripButton();
            this.tmiImport = new System.Windows.Forms.ToolStripSplitButton();
            this.tmiImportFromCSVFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tmiImportSimpleList = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCaption = new System.Windows.Forms.Label();
            this.tvGroups = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miDuplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.miImport = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportFromCSVFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportList = new System.Windows.Forms.ToolStripMenuItem();
            this.imgl16 = new System.Windows.Forms.ImageList(this.components);
            this.tmrControlStyle = new System.Windows.Forms.Timer(this.components);
            this.tpnlGroups.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlGroups
            // 
            resources.ApplyResources(this.tpnlGroups, "tpnlGroups");
            this.tpnlGroups.Controls.Add(this.tsMain, 0, 0);
            this.tpnlGroups.Controls.Add(this.lblCaption, 0, 0);
            this.tpnlGroups.Name = "tpnlGroups";
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnNewGroup,
            this.tbtnEditGroup,
            this.tbtnDuplicate,
            this.tbtnDeleteGroup,
            this.tmiImport});
            resources.ApplyResources(this.tsMain, "tsMain");
            this.tsMain.Name = "tsMain";
            this.tsMain.SizeChanged += new System.EventHandler(this.tsMain_SizeChanged);
            // 
            // tbtnNewGroup
            // 
            this.tbtnNewGroup.Image = global::TalvoVik.Properties.Resources.folder_add;
            resources.ApplyResources(this.tbtnNewGroup, "tbtnNewGroup");
            this.tbtnNewGroup.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.tbtnNewGroup.Name = "tbtnNewGroup";
            this.tbtnNewGroup.Click += new System.EventHandler(this.tbtnNewGroup_Click);
            // 
            // tbtnEditGroup
            // 
            this.tbtnEditGroup.Image = global::TalvoVik.Properties.Resources.folder_edit;
            resources.ApplyResources(this.tbtnEditGroup, "tbtnEditGroup");
            this.tbtnEditGroup.Name = "tbtnEditGroup";
            this.tbtnEditGroup.Click += new System.EventHandler(this.tbtnEditGroup_Click);
            // 
            // tbtnDuplicate
            // 
            this.tbtnDuplicate.Image = global::TalvoVik.Properties.Resources.folder_execute;
            resources.ApplyResources(this.tbtnDuplicate, "tbtnDuplicate");
            this.tbtnDuplicate.Name = "tbtnDuplicate";
            this.tbtnDuplicate.Click += new System.EventHandler(this.tbtnDuplicate_Click);
            // 
            // tbtnDeleteGroup
            // 
            this.tbtnDeleteGroup.Image = global::TalvoVik.Properties.Resources.folder_delete;
            resources.ApplyResources(this.tbtnDeleteGroup, "tbtnDeleteGroup");
            this.tbtnDeleteGroup.Name = "tbtnDeleteGroup";
            this.tbtnDeleteGroup.Click += new System.EventHandler(this.tbtnDeleteGroup_Click);
            // 
            // tmiImport
            // 
            this.tmiImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiImportFromCSVFile,
            this.tmiImportSimpleList});
            this.tmiImport.Image = global::TalvoVik.Properties.Resources.document_import;
            resources.ApplyResources(this.tmiImport, "tmiImport");
            this.tmiImport.Name = "tmiImport";
            this.tmiImport.ButtonClick += new System.EventHandler(this.tmiImport_ButtonClick);
            // 
            // tmiImportFromCSVFile
            // 
            this.tmiImportFromCSVFile.Image = global::TalvoVik.Properties.Resources.document_import;
            resources.ApplyResources(this.tmiImportFromCSVFile, "tmiImportFromCSVFile");
            this.tmiImportFromCSVFile.Name = "tmiImportFromCSVFile";
            this.tmiImportFromCSVFile.Click += new System.EventHandler(this.miImportFromCSVFile_Click);
            // 
            // tmiImportSimpleList
            // 
            this.tmiImportSimpleList.Image = global::TalvoVik.Properties.Resources.document_import;
            resources.ApplyResources(this.tmiImportSimpleList, "tmiImportSimpleList");
            this.tmiImportSimpleList.Name = "tmiImportSimpleList";
            this.tmiImportSimpleList.Click += new System.EventHandler(this.miImportList_Click);
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // tvGroups
            // 
            this.tvGroups.AllowDrop = true;
            this.tvGroups.CheckBoxes = true;
            this.tvGroups.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.tvGroups, "tvGroups");
            this.tvGroups.HideSelection = false;
            this.tvGroups.ImageList = this.imgl16;
            this.tvGroups.Name = "tvGroups";
            this.tvGroups.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvGroups.Nodes")))});
            this.tvGroups.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvGroups_AfterCheck);
            this.tvGroups.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvGroups_BeforeCollapse);
            this.tvGroups.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvGroups_BeforeExpand);
            this.tvGroups.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvGroups_ItemDrag);
            this.tvGroups.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGroups_AfterSelect);
            this.tvGroups.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvGroups_NodeMouseClick);
            this.tvGroups.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvGroups_NodeMouseDoubleClick);
            this.tvGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragDrop);
            this.tvGroups.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragEnter);
            this.tvGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragOver);
            this.tvGroups.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvGroups_KeyUp);
            this.tvGroups.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvGroups_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAdd,
            this.miEdit,
            this.miDuplicate,
            this.miDelete,
            this.toolStripMenuItem1,
            this.miImport});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // miAdd
            // 
            this.miAdd.Image = global::TalvoVik.Properties.Resources.folder_add;
            resources.ApplyResources(this.miAdd, "miAdd");
            this.miAdd.Name = "miAdd";
            this.miAdd.Click += new System.EventHandler(this.tbtnNewGroup_Click);
            // 
            // miEdit
            // 
            this.miEdit.Image = global::TalvoVik.Properties.Resources.folder_edit;
            resources.ApplyResources(this.miEdit, "miEdit");
            this.miEdit.Name = "miEdit";
            this.miEdit.Click += new System.EventHandler(this.tbtnEditGroup_Click);
            // 
            // miDuplicate
            // 
            this.miDuplicate.Image = global::TalvoVik.Properties.Resources.folder_execute;
            resources.ApplyResources(this.miDuplicate, "miDuplicate");
            this.miDuplicate.Name = "miDuplicate";
            this.miDuplicate.Click += new System.EventHandler(this.tbtnDuplicate_Click);
            // 
            // miDelete
            // 
            this.miDelete.Image = global::TalvoVik.Properties.Resources.folder_delete;
            resources.ApplyResources(this.miDelete, "miDelete");
            this.miDelete.Name = "miDelete";
            this.miDelete.Click += new System.EventHandler(this.tbtnDeleteGroup_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // miImport
            // 
            this.miImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miImportFromCSVFile,
            this.miImportList});
            this.miImport.Image = global::TalvoVik.Properties.Resources.document_import;
            resources.ApplyResources(this.miImport, "miImport");
            this.miImport.Name = "miImport";
            // 
            // miImportFromCSVFile
            // 
            this.miImportFromCSVFile.Image = global::TalvoVik.Properties.Resources.document_import;
            resources.ApplyResources(this.miImportFromCSVFile, "miImportFromCSVFile");
            this.miImportFromCSVFile.Name = "miImportFromCSVFile";
            this.miImportFromCSVFile.Click += new System.EventHandler(this.miImportFromCSVFile_Click);
            // 
            // miImportList
            // 
            this.miImportList.Image = global::TalvoVik.Properties.Resources.document_import;
            resources.ApplyResources(this.miImportList, "miImportList");
            this.miImportList.Name = "miImportList";
            this.miImportList.Click += new System.EventHandler(this.miImportList_Click);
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
            // tmrControlStyle
            // 
            this.tmrControlStyle.Interval = 1000;
            this.tmrControlStyle.Tick += new System.EventHandler(this.tmrControlStyle_Tick);
            // 
            // GroupView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tvGroups);
            this.Controls.Add(this.tpnlGroups);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "GroupView";
            this.Load += new System.EventHandler(this.GroupView_Load);
            this.tpnlGroups.ResumeLayout(false);
            this.tpnlGroups.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tpnlGroups;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tbtnNewGroup;
        private System.Windows.Forms.ToolStripButton tbtnEditGroup;
        private System.Windows.Forms.ToolStripButton tbtnDeleteGroup;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.TreeView tvGroups;
        private System.Windows.Forms.ImageList imgl16;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miAdd;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miImport;
        private System.Windows.Forms.ToolStripMenuItem miImportFromCSVFile;
        private System.Windows.Forms.ToolStripMenuItem miImportList;
        private System.Windows.Forms.ToolStripSplitButton tmiImport;
        private System.Windows.Forms.ToolStripMenuItem tmiImportFromCSVFile;
        private System.Windows.Forms.ToolStripMenuItem tmiImportSimpleList;
        private System.Windows.Forms.Timer tmrControlStyle;
        private System.Windows.Forms.ToolStripButton tbtnDuplicate;
        private System.Windows.Forms.ToolStripMenuItem miDuplicate;
    }
}
