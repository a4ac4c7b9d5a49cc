namespace TalvoVik.UserControls
{
    partial class AutoTextLimiterView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTextLimiterView));
            this.btnSuffixLimiter = new System.Windows.Forms.Button();
            this.btnPrefixLimiter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSuffix = new System.Windows.Forms.Label();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.cbPrefixLimiter = new System.Windows.Forms.ComboBox();
            this.cbSuffixLimiter = new System.Windows.Forms.ComboBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSuffixLimiter
            // 
            resources.ApplyResources(this.btnSuffixLimiter, "btnSuffixLimiter");
            this.btnSuffixLimiter.Name = "btnSuffixLimiter";
            this.ttMain.SetToolTip(this.btnSuffixLimiter, resources.GetString("btnSuffixLimiter.ToolTip"));
            this.btnSuffixLimiter.UseVisualStyleBackColor = true;
            this.btnSuffixLimiter.Click += new System.EventHandler(this.btnSuffixLimiter_Click);
            // 
            // btnPrefixLimiter
            // 
            resources.ApplyResources(this.btnPrefixLimiter, "btnPrefixLimiter");
            this.btnPrefixLimiter.Name = "btnPrefixLimiter";
            this.ttMain.SetToolTip(this.btnPrefixLimiter, resources.GetString("btnPrefixLimiter.ToolTip"));
            this.btnPrefixLimiter.UseVisualStyleBackColor = true;
            this.btnPrefixLimiter.Click += new System.EventHandler(this.btnPrefixLimiter_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.ttMain.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.ttMain.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // lblSuffix
            // 
            resources.ApplyResources(this.lblSuffix, "lblSuffix");
            this.lblSuffix.AutoEllipsis = true;
            this.lblSuffix.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblSuffix.Name = "lblSuffix";
            this.ttMain.SetToolTip(this.lblSuffix, resources.GetString("lblSuffix.ToolTip"));
            // 
            // lblPrefix
            // 
            resources.ApplyResources(this.lblPrefix, "lblPrefix");
            this.lblPrefix.AutoEllipsis = true;
            this.lblPrefix.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblPrefix.Name = "lblPrefix";
            this.ttMain.SetToolTip(this.lblPrefix, resources.GetString("lblPrefix.ToolTip"));
            // 
            // cbPrefixLimiter
            // 
            resources.ApplyResources(this.cbPrefixLimiter, "cbPrefixLimiter");
            this.cbPrefixLimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrefixLimiter.FormattingEnabled = true;
            this.cbPrefixLimiter.Name = "cbPrefixLimiter";
            this.ttMain.SetToolTip(this.cbPrefixLimiter, resources.GetString("cbPrefixLimiter.ToolTip"));
            this.cbPrefixLimiter.SelectedIndexChanged += new System.EventHandler(this.cbPrefixLimiter_SelectedIndexChanged);
            // 
            // cbSuffixLimiter
            // 
            resources.ApplyResources(this.cbSuffixLimiter, "cbSuffixLimiter");
            this.cbSuffixLimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSuffixLimiter.FormattingEnabled = true;
            this.cbSuffixLimiter.Name = "cbSuffixLimiter";
            this.ttMain.SetToolTip(this.cbSuffixLimiter, resources.GetString("cbSuffixLimiter.ToolTip"));
            this.cbSuffixLimiter.SelectedIndexChanged += new System.EventHandler(this.cbSuffixLimiter_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSuffix, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPrefix, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.ttMain.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.cbSuffixLimiter);
            this.flowLayoutPanel2.Controls.Add(this.btnSuffixLimiter);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.ttMain.SetToolTip(this.flowLayoutPanel2, resources.GetString("flowLayoutPanel2.ToolTip"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.cbPrefixLimiter);
            this.flowLayoutPanel1.Controls.Add(this.btnPrefixLimiter);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.ttMain.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // AutoTextLimiterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AutoTextLimiterView";
            this.ttMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnSuffixLimiter;
        private System.Windows.Forms.Button btnPrefixLimiter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSuffix;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.ComboBox cbPrefixLimiter;
        private System.Windows.Forms.ComboBox cbSuffixLimiter;
        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
