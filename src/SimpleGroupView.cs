using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik {
    /// <summary>
    /// Tree of the group entries of one catalogue. A node's Name holds the entry id as a string,
    /// and its Tag holds the catalogue's database name.
    /// </summary>
    public class SimpleGroupView : UserControl {

        private IContainer components;
        private TableLayoutPanel tpnlGroups;
        private Label label1;
        private TreeView tvGroups;
        private ImageList imgl16;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miAdd;
        private ToolStripMenuItem miEdit;
        private ToolStripMenuItem miDelete;

        public SimpleGroupView() {
            InitializeComponent();
            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // Selects the node on any mouse button, so a right-click makes the context menu apply
            // to the clicked node.
            this.tvGroups.NodeMouseClick += (object sender, TreeNodeMouseClickEventArgs args) => {                 
                    this.tvGroups.SelectedNode = args.Node;
            };
        }

        /// <summary>
        /// PreventExpand, DoubleClicked and ManuallyExpanded are read and then reset by the next
        /// BeforeExpand or BeforeCollapse.
        /// </summary>
        private DateTime LastMouseDown = DateTime.Now;
        private bool DoubleClicked;
        private bool PreventExpand;
        private bool ManuallyExpanded;

        public event EventHandler SelectedChanged;
        public CatalogueInfo SelectedCatalogInfo { get; private set; }

        public int SelectedNodeId { get; private set; }

        public void EditEntry(Entry entry, bool delOnAbort) {
        }

        /// <summary>
        /// Without a selected node, listeners see a null catalogue and id -1. A node's Name must
        /// parse as an int.
        /// </summary>
        protected virtual void OnSelectedChanged() {
            SelectedCatalogInfo = null;
            SelectedNodeId = -1;
            var node = this.tvGroups.SelectedNode;
            if (node != null) {
                this.SelectedCatalogInfo = Catalogues.Instance.GetCatalogueInfoByName((string)node.Tag);
                this.SelectedNodeId = Convert.ToInt32(node.Name);
            }
            SelectedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Selects the Node and changes the nodes below to
        /// show the content of the nodes subentries
        /// </summary>
        /// <param name="Id"></param>
        public void SelectNode(int Id) {
            // First throws InvalidOperationException when no node has this id.
            this.tvGroups.SelectedNode = this.tvGroups.Nodes.Find(Id.ToString(), true).First();
            if (this.tvGroups.CanFocus) {
                this.tvGroups.Focus();
            }
        }

        /// <summary>
        /// Selects the node with the current id that belongs to the specified catalogue,
        /// otherwise the topmost visible node
        /// </summary>
        /// <param name="catalogueInfo"></param>
        public void SelectCatalogueTopNode(CatalogueInfo catalogueInfo) {
            // Union appends TopNode, so First falls back to the topmost visible node when no node
            // with the id belongs to the catalogue.
            this.tvGroups.SelectedNode 
                = this.tvGroups.Nodes.Find(this.SelectedNodeId.ToString(), true)
                        .Where(n => Catalogues.Instance.GetCatalogueInfoByName((string)n.Tag) == catalogueInfo).Union(new[] { this.tvGroups.TopNode ?? this.tvGroups.Nodes.Cast<TreeNode>().FirstOrDefault() }).First();
        }

        public void FillGroupsTreeView(CatalogueInfo catalogueInfo) {
            tvGroups.Nodes.Clear();
            tvGroups.BeginUpdate();
            var entryCache = catalogueInfo.Cache;
            // The cache must contain id 0. That entry becomes the root node.
            TreeNode node = new TreeNode(entryCache.UnfilteredDict[Entry.cCatalogueId].Description);
            node.Name = Catalogue.DefaultIdAsString;
            node.Tag = catalogueInfo.DBInfo.Database;
            node.ImageIndex = 0;
            tvGroups.Nodes.Add(node);
            FillSubGroups(node, entryCache, 0, "0", this.SelectedNodeId.ToString());
            tvGroups.EndUpdate();

            // Set selected node
            this.ManuallyExpanded = true;
            this.tvGroups.SelectedNode 
                = this.tvGroups.Nodes.Find(this.SelectedNodeId.ToString(), true)
                        .Where(n => Catalogues.Instance.GetCatalogueInfoByName((string)n.Tag) == this.SelectedCatalogInfo).Union(new[] { this.tvGroups.TopNode ?? node }).First();
            this.tvGroups.SelectedNode.Expand();
            this.OnSelectedChanged();
        }

        /// <summary>
        /// Adds only Group entries, recursing depth first. The root is not part of its own Nodes
        /// collection, so for parent 0 Find returns nothing and Union falls back to the root.
        /// </summary>
        private void FillSubGroups(TreeNode catalogueNode ,EntryCache entryCache, int parentId, string parentNodeName, string selNodeName) {
            foreach (var subId in entryCache.GetSubEntryIds(parentId, EntryCache.FilterType.Unfiltered, EntryCache.SubEntryOrdering.Unordered)) {
                if (entryCache.UnfilteredDict[subId].EntryType == Entry.Entries.Group) {
                    TreeNode node = new TreeNode(entryCache.UnfilteredDict[subId].Description);
                    node.Name = subId.ToString();
                    node.Tag = catalogueNode.Tag;
                    node.ImageIndex = 0;
                    catalogueNode.Nodes.Find(parentNodeName, true).Union(new[] { catalogueNode }).First().Nodes.Add(node);
                    // Rekursiv aufrufen
                    FillSubGroups(catalogueNode, entryCache, subId, subId.ToString(), selNodeName);
                }
            }
        }

        private void tvGroups_AfterSelect(object sender, TreeViewEventArgs e) {
            this.OnSelectedChanged();
        } 
        private void tvGroups_BeforeCollapse(object sender, TreeViewCancelEventArgs e) {
            // Cancels a collapse or expand caused by a quick second click unless ManuallyExpanded
            // is set. All three flags are cleared after every event.
            e.Cancel = !this.ManuallyExpanded && (this.PreventExpand || this.DoubleClicked);
            this.PreventExpand = false;
            this.DoubleClicked = false;
            this.ManuallyExpanded = false;
        }
        private void tvGroups_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            e.Cancel = !this.ManuallyExpanded && (this.PreventExpand || this.DoubleClicked);
            this.PreventExpand = false;
            this.DoubleClicked = false;
            this.ManuallyExpanded = false;
        }
        private void tvGroups_MouseDown(object sender, MouseEventArgs e) {
            // A press within DoubleClickTime of the previous one sets PreventExpand. For example,
            // with 500 ms, presses 300 ms apart set it.
            int delta = (int) (DateTime.Now - this.LastMouseDown).TotalMilliseconds;
            this.PreventExpand = delta < SystemInformation.DoubleClickTime;
            this.LastMouseDown = DateTime.Now;

        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SimpleGroupView));
            this.tpnlGroups = new TableLayoutPanel();
            this.label1 = new Label();
            this.tvGroups = new TreeView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.miAdd = new ToolStripMenuItem();
            this.miEdit = new ToolStripMenuItem();
            this.miDelete = new ToolStripMenuItem();
            this.imgl16 = new ImageList(this.components);
            this.tpnlGroups.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpnlGroups
            // 
            resources.ApplyResources(this.tpnlGroups, "tpnlGroups");
            this.tpnlGroups.Controls.Add(this.label1, 0, 0);
            this.tpnlGroups.Name = "tpnlGroups";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tvGroups
            // 
            resources.ApplyResources(this.tvGroups, "tvGroups");
            this.tvGroups.ContextMenuStrip = this.contextMenuStrip1;
            this.tvGroups.HideSelection = false;
            this.tvGroups.ImageList = this.imgl16;
            this.tvGroups.Name = "tvGroups";
            this.tvGroups.Nodes.AddRange(new TreeNode[] { (TreeNode)resources.GetObject("tvGroups.Nodes") });
            this.tvGroups.BeforeCollapse += new TreeViewCancelEventHandler(this.tvGroups_BeforeCollapse);
            this.tvGroups.BeforeExpand += new TreeViewCancelEventHandler(this.tvGroups_BeforeExpand);
            this.tvGroups.AfterSelect += new TreeViewEventHandler(this.tvGroups_AfterSelect);
            this.tvGroups.MouseDown += new MouseEventHandler(this.tvGroups_MouseDown);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.miAdd, this.miEdit, this.miDelete });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // miAdd
            // 
            resources.ApplyResources(this.miAdd, "miAdd");
            this.miAdd.Name = "miAdd";
            // 
            // miEdit
            // 
            resources.ApplyResources(this.miEdit, "miEdit");
            this.miEdit.Name = "miEdit";
            // 
            // miDelete
            // 
            resources.ApplyResources(this.miDelete, "miDelete");
            this.miDelete.Name = "miDelete";
            // 
            // imgl16
            // 
            this.imgl16.ImageStream = (ImageListStreamer)resources.GetObject("imgl16.ImageStream");
            this.imgl16.TransparentColor = Color.Transparent;
            this.imgl16.Images.SetKeyName(0, "folder.png");
            this.imgl16.Images.SetKeyName(1, "document_text.png");
            this.imgl16.Images.SetKeyName(2, "document_text_picture.png");
            this.imgl16.Images.SetKeyName(3, "documents-internet.png");
            // 
            // SimpleGroupView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.tvGroups);
            this.Controls.Add(this.tpnlGroups);
            this.Name = "SimpleGroupView";
            this.tpnlGroups.ResumeLayout(false);
            this.tpnlGroups.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
