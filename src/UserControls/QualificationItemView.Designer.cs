using TalvoVik.Classes._Entry;

namespace TalvoVik.UserControls
{
    partial class QualificationItemView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualificationItemView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMinus = new System.Windows.Forms.Button();
            this.tbWindowTitleValue = new System.Windows.Forms.TextBox();
            this.btnPlus = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbExecutablePathValue = new System.Windows.Forms.TextBox();
            this.btnSelectPath = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbWindowTitleComparisonOperator = new System.Windows.Forms.ComboBox();
            this.cbExecutablePathComparisonOperator = new System.Windows.Forms.ComboBox();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnMinus, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbWindowTitleValue, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnPlus, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbWindowTitleComparisonOperator, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbExecutablePathComparisonOperator, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnMinus
            // 
            resources.ApplyResources(this.btnMinus, "btnMinus");
            this.btnMinus.Name = "btnMinus";
            this.ttMain.SetToolTip(this.btnMinus, resources.GetString("btnMinus.ToolTip"));
            this.btnMinus.UseVisualStyleBackColor = true;
            this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
            // 
            // tbWindowTitleValue
            // 
            resources.ApplyResources(this.tbWindowTitleValue, "tbWindowTitleValue");
            this.tbWindowTitleValue.Name = "tbWindowTitleValue";
            this.ttMain.SetToolTip(this.tbWindowTitleValue, resources.GetString("tbWindowTitleValue.ToolTip"));
            this.tbWindowTitleValue.TextChanged += new System.EventHandler(this.tbWindowTitleValue_TextChanged);
            // 
            // btnPlus
            // 
            resources.ApplyResources(this.btnPlus, "btnPlus");
            this.btnPlus.Name = "btnPlus";
            this.ttMain.SetToolTip(this.btnPlus, resources.GetString("btnPlus.ToolTip"));
            this.btnPlus.UseVisualStyleBackColor = true;
            this.btnPlus.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbExecutablePathValue);
            this.panel1.Controls.Add(this.btnSelectPath);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tbExecutablePathValue
            // 
            resources.ApplyResources(this.tbExecutablePathValue, "tbExecutablePathValue");
            this.tbExecutablePathValue.Name = "tbExecutablePathValue";
            this.ttMain.SetToolTip(this.tbExecutablePathValue, resources.GetString("tbExecutablePathValue.ToolTip"));
            this.tbExecutablePathValue.SizeChanged += new System.EventHandler(this.tbExecutablePathValue_SizeChanged);
            this.tbExecutablePathValue.TextChanged += new System.EventHandler(this.tbExecutablePathValue_TextChanged);
            // 
            // btnSelectPath
            // 
            resources.ApplyResources(this.btnSelectPath, "btnSelectPath");
            this.btnSelectPath.Name = "btnSelectPath";
            this.ttMain.SetToolTip(this.btnSelectPath, resources.GetString("btnSelectPath.ToolTip"));
            this.btnSelectPath.UseVisualStyleBackColor = true;
            this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbWindowTitleComparisonOperator
            // 
            this.cbWindowTitleComparisonOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWindowTitleComparisonOperator.FormattingEnabled = true;
            resources.ApplyResources(this.cbWindowTitleComparisonOperator, "cbWindowTitleComparisonOperator");
            this.cbWindowTitleComparisonOperator.Name = "cbWindowTitleComparisonOperator";
            this.ttMain.SetToolTip(this.cbWindowTitleComparisonOperator, resources.GetString("cbWindowTitleComparisonOperator.ToolTip"));
            // 
            // cbExecutablePathComparisonOperator
            // 
            this.cbExecutablePathComparisonOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExecutablePathComparisonOperator.FormattingEnabled = true;
            resources.ApplyResources(this.cbExecutablePathComparisonOperator, "cbExecutablePathComparisonOperator");
            this.cbExecutablePathComparisonOperator.Name = "cbExecutablePathComparisonOperator";
            this.ttMain.SetToolTip(this.cbExecutablePathComparisonOperator, resources.GetString("cbExecutablePathComparisonOperator.ToolTip"));
            // 
            // QualificationItemView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "QualificationItemView";
            this.Resize += new System.EventHandler(this.QualificationItemView_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbExecutablePathComparisonOperator;
        private System.Windows.Forms.TextBox tbExecutablePathValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbWindowTitleComparisonOperator;
        private System.Windows.Forms.TextBox tbWindowTitleValue;
        private System.Windows.Forms.Button btnSelectPath;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnMinus;
        private System.Windows.Forms.Button btnPlus;
        private System.Windows.Forms.ToolTip ttMain;
    }
}
