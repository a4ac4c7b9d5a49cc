namespace TalvoVik.UserControls.Objects
{
  partial class ObjectsInUseView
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectsInUseView));
      this.pnlMain = new System.Windows.Forms.SplitContainer();
      this.lvTypes = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.lvUsage = new System.Windows.Forms.ListView();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.imgl16 = new System.Windows.Forms.ImageList(this.components);
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tbtnEditObject = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tbtnEditEntry = new System.Windows.Forms.ToolStripButton();
      this.tbtnDeleteEntry = new System.Windows.Forms.ToolStripButton();
      this.tbtnEditParentObject = new System.Windows.Forms.ToolStripButton();
      ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
      this.pnlMain.Panel1.SuspendLayout();
      this.pnlMain.Panel2.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      resources.ApplyResources(this.pnlMain, "pnlMain");
      this.pnlMain.Name = "pnlMain";
      // 
      // pnlMain.Panel1
      // 
      resources.ApplyResources(this.pnlMain.Panel1, "pnlMain.Panel1");
      this.pnlMain.Panel1.Controls.Add(this.lvTypes);
      // 
      // pnlMain.Panel2
      // 
      resources.ApplyResources(this.pnlMain.Panel2, "pnlMain.Panel2");
      this.pnlMain.Panel2.Controls.Add(this.lvUsage);
      this.pnlMain.Panel2.Controls.Add(this.toolStrip1);
      this.pnlMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
      // 
      // lvTypes
      // 
      resources.ApplyResources(this.lvTypes, "lvTypes");
      this.lvTypes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
      this.lvTypes.FullRowSelect = true;
      this.lvTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lvTypes.HideSelection = false;
      this.lvTypes.MultiSelect = false;
      this.lvTypes.Name = "lvTypes";
      this.lvTypes.UseCompatibleStateImageBehavior = false;
      this.lvTypes.View = System.Windows.Forms.View.Details;
      this.lvTypes.SelectedIndexChanged += new System.EventHandler(this.lvTypes_SelectedIndexChanged);
      // 
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // lvUsage
      // 
      resources.ApplyResources(this.lvUsage, "lvUsage");
      this.lvUsage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
      this.lvUsage.FullRowSelect = true;
      this.lvUsage.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lvUsage.HideSelection = false;
      this.lvUsage.MultiSelect = false;
      this.lvUsage.Name = "lvUsage";
      this.lvUsage.SmallImageList = this.imgl16;
      this.lvUsage.UseCompatibleStateImageBehavior = false;
      this.lvUsage.View = System.Windows.Forms.View.Details;
      this.lvUsage.SelectedIndexChanged += new System.EventHandler(this.lvUsage_SelectedIndexChanged);
      this.lvUsage.DoubleClick += new System.EventHandler(this.lvUsage_DoubleClick);
      this.lvUsage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvUsage_KeyUp);
      // 
      // columnHeader2
      // 
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      // 
      // imgl16
      // 
      this.imgl16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgl16.ImageStream")));
      this.imgl16.TransparentColor = System.Drawing.Color.Transparent;
      this.imgl16.Images.SetKeyName(0, "orientation_portrait.png");
      this.imgl16.Images.SetKeyName(1, "page_color.png");
      this.imgl16.Images.SetKeyName(2, "page-internet.png");
      this.imgl16.Images.SetKeyName(3, "window.png");
      // 
      // toolStrip1
      // 
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnEditObject,
            this.toolStripSeparator1,
            this.tbtnEditEntry,
            this.tbtnDeleteEntry,
            this.tbtnEditParentObject});
      this.toolStrip1.Name = "toolStrip1";
      // 
      // tbtnEditObject
      // 
      resources.ApplyResources(this.tbtnEditObject, "tbtnEditObject");
      this.tbtnEditObject.Image = global::TalvoVik.Properties.Resources.window_edit;
      this.tbtnEditObject.Name = "tbtnEditObject";
      this.tbtnEditObject.Click += new System.EventHandler(this.tbtnEditObject_Click);
      // 
      // toolStripSeparator1
      // 
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      // 
      // tbtnEditEntry
      // 
      resources.ApplyResources(this.tbtnEditEntry, "tbtnEditEntry");
      this.tbtnEditEntry.Image = global::TalvoVik.Properties.Resources.document_edit;
      this.tbtnEditEntry.Name = "tbtnEditEntry";
      this.tbtnEditEntry.Click += new System.EventHandler(this.tbtnEditEntry_Click);
      // 
      // tbtnDeleteEntry
      // 
      resources.ApplyResources(this.tbtnDeleteEntry, "tbtnDeleteEntry");
      this.tbtnDeleteEntry.Image = global::TalvoVik.Properties.Resources.document_delete;
      this.tbtnDeleteEntry.Name = "tbtnDeleteEntry";
      this.tbtnDeleteEntry.Click += new System.EventHandler(this.tbtnDeleteEntry_Click);
      // 
      // tbtnEditParentObject
      // 
      resources.ApplyResources(this.tbtnEditParentObject, "tbtnEditParentObject");
      this.tbtnEditParentObject.Image = global::TalvoVik.Properties.Resources.window_edit;
      this.tbtnEditParentObject.Name = "tbtnEditParentObject";
      this.tbtnEditParentObject.Click += new System.EventHandler(this.tbtnEditParentObject_Click);
      // 
      // ObjectsInUseView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlMain);
      this.DoubleBuffered = true;
      this.Name = "ObjectsInUseView";
      this.pnlMain.Panel1.ResumeLayout(false);
      this.pnlMain.Panel2.ResumeLayout(false);
      this.pnlMain.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
      this.pnlMain.ResumeLayout(false);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.SplitContainer pnlMain;
    private System.Windows.Forms.ListView lvTypes;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ListView lvUsage;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tbtnEditObject;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton tbtnEditEntry;
    private System.Windows.Forms.ToolStripButton tbtnDeleteEntry;
    private System.Windows.Forms.ToolStripButton tbtnEditParentObject;
    private System.Windows.Forms.ImageList imgl16;
  }
}
