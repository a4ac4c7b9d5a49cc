namespace TalvoVik
{
    partial class EntryAutoTextView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntryAutoTextView));
            TalvoVik.Classes._Entry.AutoTextLimiters autoTextLimiters1 = new TalvoVik.Classes._Entry.AutoTextLimiters();
            TalvoVik.Classes.AutoTextLimiter autoTextLimiter1 = new TalvoVik.Classes.AutoTextLimiter();
            TalvoVik.Classes.AutoTextLimiter autoTextLimiter2 = new TalvoVik.Classes.AutoTextLimiter();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
            this.lblResetHotKey = new System.Windows.Forms.LinkLabel();
            this.chkShift = new System.Windows.Forms.CheckBox();
            this.chkStrg = new System.Windows.Forms.CheckBox();
            this.chkAlt = new System.Windows.Forms.CheckBox();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbAutoText = new System.Windows.Forms.TextBox();
            this.lblSelectKey = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlAutoText = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.vwAutoTextLimiter = new TalvoVik.UserControls.AutoTextLimiterView();
            this.pnlShortcuts = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblKey = new System.Windows.Forms.Label();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDescription.SuspendLayout();
            this.pnlAutoText.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlShortcuts.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCaseSensitive
            // 
            resources.ApplyResources(this.chkCaseSensitive, "chkCaseSensitive");
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.ttMain.SetToolTip(this.chkCaseSensitive, resources.GetString("chkCaseSensitive.ToolTip"));
            this.chkCaseSensitive.UseVisualStyleBackColor = true;
            // 
            // lblResetHotKey
            // 
            resources.ApplyResources(this.lblResetHotKey, "lblResetHotKey");
            this.lblResetHotKey.LinkColor = System.Drawing.Color.Gray;
            this.lblResetHotKey.Name = "lblResetHotKey";
            this.lblResetHotKey.TabStop = true;
            this.ttMain.SetToolTip(this.lblResetHotKey, resources.GetString("lblResetHotKey.ToolTip"));
            this.lblResetHotKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblResetHotKey_LinkClicked);
            // 
            // chkShift
            // 
            resources.ApplyResources(this.chkShift, "chkShift");
            this.chkShift.Name = "chkShift";
            this.ttMain.SetToolTip(this.chkShift, resources.GetString("chkShift.ToolTip"));
            this.chkShift.UseVisualStyleBackColor = true;
            // 
            // chkStrg
            // 
            resources.ApplyResources(this.chkStrg, "chkStrg");
            this.chkStrg.Name = "chkStrg";
            this.ttMain.SetToolTip(this.chkStrg, resources.GetString("chkStrg.ToolTip"));
            this.chkStrg.UseVisualStyleBackColor = true;
            // 
            // chkAlt
            // 
            resources.ApplyResources(this.chkAlt, "chkAlt");
            this.chkAlt.Name = "chkAlt";
            this.ttMain.SetToolTip(this.chkAlt, resources.GetString("chkAlt.ToolTip"));
            this.chkAlt.UseVisualStyleBackColor = true;
            // 
            // tbComment
            // 
            resources.ApplyResources(this.tbComment, "tbComment");
            this.tbComment.Name = "tbComment";
            this.ttMain.SetToolTip(this.tbComment, resources.GetString("tbComment.ToolTip"));
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.ttMain.SetToolTip(this.tbName, resources.GetString("tbName.ToolTip"));
            // 
            // tbAutoText
            // 
            resources.ApplyResources(this.tbAutoText, "tbAutoText");
            this.tbAutoText.Name = "tbAutoText";
            this.ttMain.SetToolTip(this.tbAutoText, resources.GetString("tbAutoText.ToolTip"));
            // 
            // lblSelectKey
            // 
            resources.ApplyResources(this.lblSelectKey, "lblSelectKey");
            this.lblSelectKey.Name = "lblSelectKey";
            this.lblSelectKey.TabStop = true;
            this.ttMain.SetToolTip(this.lblSelectKey, resources.GetString("lblSelectKey.ToolTip"));
            this.lblSelectKey.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSelectKey_LinkClicked);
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
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbComment, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.ttMain.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // pnlDescription
            // 
            resources.ApplyResources(this.pnlDescription, "pnlDescription");
            this.pnlDescription.Controls.Add(this.label15);
            this.pnlDescription.Name = "pnlDescription";
            this.ttMain.SetToolTip(this.pnlDescription, resources.GetString("pnlDescription.ToolTip"));
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            this.ttMain.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // pnlAutoText
            // 
            resources.ApplyResources(this.pnlAutoText, "pnlAutoText");
            this.pnlAutoText.Controls.Add(this.label3);
            this.pnlAutoText.Name = "pnlAutoText";
            this.ttMain.SetToolTip(this.pnlAutoText, resources.GetString("pnlAutoText.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            this.ttMain.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.chkCaseSensitive, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tbAutoText, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.vwAutoTextLimiter, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.ttMain.SetToolTip(this.tableLayoutPanel3, resources.GetString("tableLayoutPanel3.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.ttMain.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // vwAutoTextLimiter
            // 
            resources.ApplyResources(this.vwAutoTextLimiter, "vwAutoTextLimiter");
            autoTextLimiters1.DeleteSuffix = false;
            autoTextLimiter1.CustomChars = "";
            autoTextLimiter1.CustomString = "";
            autoTextLimiter1.Limiter = CharClasses.Limiter.AnyExcept;
            autoTextLimiter1.Types = CharClasses.Types.Letter | CharClasses.Types.Digit;
            autoTextLimiters1.Prefix = autoTextLimiter1;
            autoTextLimiter2.CustomChars = "";
            autoTextLimiter2.CustomString = "";
            autoTextLimiter2.Limiter = CharClasses.Limiter.AnyExcept;
            autoTextLimiter2.Types = CharClasses.Types.Letter | CharClasses.Types.Digit;
            autoTextLimiters1.Suffix = autoTextLimiter2;
            this.vwAutoTextLimiter.Limiters = autoTextLimiters1;
            this.vwAutoTextLimiter.Name = "vwAutoTextLimiter";
            this.tableLayoutPanel3.SetRowSpan(this.vwAutoTextLimiter, 3);
            this.ttMain.SetToolTip(this.vwAutoTextLimiter, resources.GetString("vwAutoTextLimiter.ToolTip"));
            // 
            // pnlShortcuts
            // 
            resources.ApplyResources(this.pnlShortcuts, "pnlShortcuts");
            this.pnlShortcuts.Controls.Add(this.label6);
            this.pnlShortcuts.Name = "pnlShortcuts";
            this.ttMain.SetToolTip(this.pnlShortcuts, resources.GetString("pnlShortcuts.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Name = "label6";
            this.ttMain.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblResetHotKey, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.ttMain.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.chkShift);
            this.flowLayoutPanel2.Controls.Add(this.chkStrg);
            this.flowLayoutPanel2.Controls.Add(this.chkAlt);
            this.flowLayoutPanel2.Controls.Add(this.lblSelectKey);
            this.flowLayoutPanel2.Controls.Add(this.lblKey);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.ttMain.SetToolTip(this.flowLayoutPanel2, resources.GetString("flowLayoutPanel2.ToolTip"));
            // 
            // lblKey
            // 
            resources.ApplyResources(this.lblKey, "lblKey");
            this.lblKey.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblKey.Name = "lblKey";
            this.ttMain.SetToolTip(this.lblKey, resources.GetString("lblKey.ToolTip"));
            // 
            // EntryAutoTextView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.pnlShortcuts);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.pnlAutoText);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlDescription);
            this.Name = "EntryAutoTextView";
            this.ttMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.EntryAutoTextView_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlDescription.ResumeLayout(false);
            this.pnlAutoText.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.pnlShortcuts.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel pnlAutoText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private TalvoVik.UserControls.AutoTextLimiterView vwAutoTextLimiter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkCaseSensitive;
        private System.Windows.Forms.TextBox tbAutoText;
        private System.Windows.Forms.Panel pnlShortcuts;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.LinkLabel lblResetHotKey;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.CheckBox chkShift;
        private System.Windows.Forms.CheckBox chkStrg;
        private System.Windows.Forms.CheckBox chkAlt;
        private System.Windows.Forms.LinkLabel lblSelectKey;
        private System.Windows.Forms.Label lblKey;
    }
}
