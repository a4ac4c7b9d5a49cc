namespace TalvoVik.UserControls
{
    partial class EntryExtendedOptionsView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryExtendedOptionsView));
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPreview = new System.Windows.Forms.Label();
            this.lblPreviewDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbUsagePermissions = new System.Windows.Forms.ComboBox();
            this.lblMatchTypeDescription = new System.Windows.Forms.Label();
            this.cbMatchTypes = new System.Windows.Forms.ComboBox();
            this.lblMatchIndexDescription = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbStartIndexTypes = new System.Windows.Forms.ComboBox();
            this.udMatchStartIndex = new System.Windows.Forms.NumericUpDown();
            this.pnlDescription.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udMatchStartIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDescription
            // 
            resources.ApplyResources(this.pnlDescription, "pnlDescription");
            this.pnlDescription.Controls.Add(this.label1);
            this.pnlDescription.Name = "pnlDescription";
            this.ttMain.SetToolTip(this.pnlDescription, resources.GetString("pnlDescription.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            this.ttMain.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPreview, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblPreviewDescription, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbUsagePermissions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMatchTypeDescription, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbMatchTypes, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblMatchIndexDescription, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.ttMain.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // lblPreview
            // 
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.BackColor = System.Drawing.Color.Gainsboro;
            this.lblPreview.ForeColor = System.Drawing.Color.DimGray;
            this.lblPreview.Name = "lblPreview";
            this.ttMain.SetToolTip(this.lblPreview, resources.GetString("lblPreview.ToolTip"));
            // 
            // lblPreviewDescription
            // 
            resources.ApplyResources(this.lblPreviewDescription, "lblPreviewDescription");
            this.lblPreviewDescription.Name = "lblPreviewDescription";
            this.ttMain.SetToolTip(this.lblPreviewDescription, resources.GetString("lblPreviewDescription.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.ttMain.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // cbUsagePermissions
            // 
            resources.ApplyResources(this.cbUsagePermissions, "cbUsagePermissions");
            this.cbUsagePermissions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUsagePermissions.FormattingEnabled = true;
            this.cbUsagePermissions.Name = "cbUsagePermissions";
            this.ttMain.SetToolTip(this.cbUsagePermissions, resources.GetString("cbUsagePermissions.ToolTip"));
            // 
            // lblMatchTypeDescription
            // 
            resources.ApplyResources(this.lblMatchTypeDescription, "lblMatchTypeDescription");
            this.lblMatchTypeDescription.Name = "lblMatchTypeDescription";
            this.ttMain.SetToolTip(this.lblMatchTypeDescription, resources.GetString("lblMatchTypeDescription.ToolTip"));
            // 
            // cbMatchTypes
            // 
            resources.ApplyResources(this.cbMatchTypes, "cbMatchTypes");
            this.cbMatchTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMatchTypes.FormattingEnabled = true;
            this.cbMatchTypes.Name = "cbMatchTypes";
            this.ttMain.SetToolTip(this.cbMatchTypes, resources.GetString("cbMatchTypes.ToolTip"));
            // 
            // lblMatchIndexDescription
            // 
            resources.ApplyResources(this.lblMatchIndexDescription, "lblMatchIndexDescription");
            this.lblMatchIndexDescription.Name = "lblMatchIndexDescription";
            this.ttMain.SetToolTip(this.lblMatchIndexDescription, resources.GetString("lblMatchIndexDescription.ToolTip"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.cbStartIndexTypes);
            this.flowLayoutPanel1.Controls.Add(this.udMatchStartIndex);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.ttMain.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // cbStartIndexTypes
            // 
            resources.ApplyResources(this.cbStartIndexTypes, "cbStartIndexTypes");
            this.cbStartIndexTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartIndexTypes.FormattingEnabled = true;
            this.cbStartIndexTypes.Name = "cbStartIndexTypes";
            this.ttMain.SetToolTip(this.cbStartIndexTypes, resources.GetString("cbStartIndexTypes.ToolTip"));
            this.cbStartIndexTypes.SelectedIndexChanged += new System.EventHandler(this.cbStartIndexTypes_SelectedIndexChanged);
            // 
            // udMatchStartIndex
            // 
            resources.ApplyResources(this.udMatchStartIndex, "udMatchStartIndex");
            this.udMatchStartIndex.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.udMatchStartIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udMatchStartIndex.Name = "udMatchStartIndex";
            this.ttMain.SetToolTip(this.udMatchStartIndex, resources.GetString("udMatchStartIndex.ToolTip"));
            this.udMatchStartIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // EntryExtendedOptionsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlDescription);
            this.Name = "EntryExtendedOptionsView";
            this.ttMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.pnlDescription.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udMatchStartIndex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbUsagePermissions;
        private System.Windows.Forms.Label lblPreviewDescription;
        private System.Windows.Forms.Label lblMatchTypeDescription;
        private System.Windows.Forms.ComboBox cbMatchTypes;
        private System.Windows.Forms.Label lblMatchIndexDescription;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ComboBox cbStartIndexTypes;
        private System.Windows.Forms.NumericUpDown udMatchStartIndex;
    }
}
