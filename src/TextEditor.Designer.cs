namespace TalvoVik
{
    partial class TextEditor
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditor));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSwitchContentType = new System.Windows.Forms.ToolStripDropDownButton();
            this.miSwitchToText = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchToRTF = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchToHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddComboBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddAutoTextGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddTextbox = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddDate = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddKey = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnRemoveObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fpnlOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.chkSingleLine = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fpnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.AcceptsReturn = true;
            this.textBox1.AcceptsTab = true;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.AllowDrop = true;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.HideSelection = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Click += new System.EventHandler(this.textBox1_Click);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
            this.textBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseMove);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSwitchContentType,
            this.toolStripSeparator1,
            this.btnAddObject,
            this.btnEditObject,
            this.btnRemoveObject});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnSwitchContentType
            // 
            resources.ApplyResources(this.btnSwitchContentType, "btnSwitchContentType");
            this.btnSwitchContentType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSwitchToText,
            this.miSwitchToRTF,
            this.miSwitchToHtml});
            this.btnSwitchContentType.Image = global::TalvoVik.Properties.Resources.document_text;
            this.btnSwitchContentType.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnSwitchContentType.Name = "btnSwitchContentType";
            // 
            // miSwitchToText
            // 
            resources.ApplyResources(this.miSwitchToText, "miSwitchToText");
            this.miSwitchToText.Image = global::TalvoVik.Properties.Resources.document_text;
            this.miSwitchToText.Name = "miSwitchToText";
            this.miSwitchToText.Click += new System.EventHandler(this.miSwitchToText_Click);
            // 
            // miSwitchToRTF
            // 
            resources.ApplyResources(this.miSwitchToRTF, "miSwitchToRTF");
            this.miSwitchToRTF.Image = global::TalvoVik.Properties.Resources.document_text_picture;
            this.miSwitchToRTF.Name = "miSwitchToRTF";
            this.miSwitchToRTF.Click += new System.EventHandler(this.miSwitchToRTF_Click);
            // 
            // miSwitchToHtml
            // 
            resources.ApplyResources(this.miSwitchToHtml, "miSwitchToHtml");
            this.miSwitchToHtml.Image = global::TalvoVik.Properties.Resources.page_internet;
            this.miSwitchToHtml.Name = "miSwitchToHtml";
            this.miSwitchToHtml.Click += new System.EventHandler(this.miSwitchToHtml_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnAddObject
            // 
            resources.ApplyResources(this.btnAddObject, "btnAddObject");
            this.btnAddObject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddComboBox,
            this.miAddAutoTextGroup,
            this.miAddTextbox,
            this.miAddDate,
            this.miAddKey});
            this.btnAddObject.Image = global::TalvoVik.Properties.Resources.window_add;
            this.btnAddObject.Name = "btnAddObject";
            this.btnAddObject.DropDownOpening += new System.EventHandler(this.btnAddObject_DropDownOpening);
            // 
            // miAddComboBox
            // 
            resources.ApplyResources(this.miAddComboBox, "miAddComboBox");
            this.miAddComboBox.Name = "miAddComboBox";
            // 
            // miAddAutoTextGroup
            // 
            resources.ApplyResources(this.miAddAutoTextGroup, "miAddAutoTextGroup");
            this.miAddAutoTextGroup.Name = "miAddAutoTextGroup";
            // 
            // miAddTextbox
            // 
            resources.ApplyResources(this.miAddTextbox, "miAddTextbox");
            this.miAddTextbox.Name = "miAddTextbox";
            // 
            // miAddDate
            // 
            resources.ApplyResources(this.miAddDate, "miAddDate");
            this.miAddDate.Name = "miAddDate";
            // 
            // miAddKey
            // 
            resources.ApplyResources(this.miAddKey, "miAddKey");
            this.miAddKey.Name = "miAddKey";
            // 
            // btnEditObject
            // 
            resources.ApplyResources(this.btnEditObject, "btnEditObject");
            this.btnEditObject.Image = global::TalvoVik.Properties.Resources.window_edit;
            this.btnEditObject.Name = "btnEditObject";
            this.btnEditObject.DropDownOpening += new System.EventHandler(this.btnEditObject_DropDownOpening);
            // 
            // btnRemoveObject
            // 
            resources.ApplyResources(this.btnRemoveObject, "btnRemoveObject");
            this.btnRemoveObject.Image = global::TalvoVik.Properties.Resources.window_remove;
            this.btnRemoveObject.Name = "btnRemoveObject";
            this.btnRemoveObject.DropDownOpening += new System.EventHandler(this.btnRemoveObject_DropDownOpening);
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlContent.Controls.Add(this.textBox1);
            this.pnlContent.Name = "pnlContent";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlContent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.fpnlOptions, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // fpnlOptions
            // 
            resources.ApplyResources(this.fpnlOptions, "fpnlOptions");
            this.fpnlOptions.Controls.Add(this.chkSingleLine);
            this.fpnlOptions.Name = "fpnlOptions";
            // 
            // chkSingleLine
            // 
            resources.ApplyResources(this.chkSingleLine, "chkSingleLine");
            this.chkSingleLine.Name = "chkSingleLine";
            this.chkSingleLine.UseVisualStyleBackColor = true;
            // 
            // TextEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "TextEditor";
            this.Load += new System.EventHandler(this.TextEditor_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fpnlOptions.ResumeLayout(false);
            this.fpnlOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnAddObject;
        private System.Windows.Forms.ToolStripMenuItem miAddComboBox;
        private System.Windows.Forms.ToolStripMenuItem miAddAutoTextGroup;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ToolStripMenuItem miAddTextbox;
        private System.Windows.Forms.ToolStripMenuItem miAddDate;
        private System.Windows.Forms.ToolStripMenuItem miAddKey;
        private System.Windows.Forms.ToolStripDropDownButton btnSwitchContentType;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToText;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToRTF;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToHtml;
        private System.Windows.Forms.ToolStripDropDownButton btnRemoveObject;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel fpnlOptions;
        private System.Windows.Forms.CheckBox chkSingleLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton btnEditObject;
    }
}
