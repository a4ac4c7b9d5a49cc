namespace TalvoVik
{
    partial class frmAutoTextGroupEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoTextGroupEditor));
            TalvoVik.Classes._Entry.AutoTextLimiters autoTextLimiters1 = new TalvoVik.Classes._Entry.AutoTextLimiters();
            TalvoVik.Classes.AutoTextLimiter autoTextLimiter1 = new TalvoVik.Classes.AutoTextLimiter();
            TalvoVik.Classes.AutoTextLimiter autoTextLimiter2 = new TalvoVik.Classes.AutoTextLimiter();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.tpnlMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpgGeneral = new System.Windows.Forms.TabPage();
            this.entryAutoTextView1 = new TalvoVik.EntryAutoTextView();
            this.tpgRestrictions = new System.Windows.Forms.TabPage();
            this.qualificationView1 = new TalvoVik.UserControls.QualificationView();
            this.tpgExtendedOptions = new System.Windows.Forms.TabPage();
            this.entryExtendedOptionsView = new TalvoVik.UserControls.EntryExtendedOptionsView();
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.tpnlMain.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.tpgRestrictions.SuspendLayout();
            this.tpgExtendedOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.ttMain.SetToolTip(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTip"));
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.btnCancel);
            this.flowLayoutPanel2.Controls.Add(this.btnApply);
            this.flowLayoutPanel2.Controls.Add(this.btnOk);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.ttMain.SetToolTip(this.flowLayoutPanel2, resources.GetString("flowLayoutPanel2.ToolTip"));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.ttMain.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.ttMain.SetToolTip(this.btnApply, resources.GetString("btnApply.ToolTip"));
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.ttMain.SetToolTip(this.btnOk, resources.GetString("btnOk.ToolTip"));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.btnPrev);
            this.flowLayoutPanel3.Controls.Add(this.btnNext);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.ttMain.SetToolTip(this.flowLayoutPanel3, resources.GetString("flowLayoutPanel3.ToolTip"));
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Name = "btnPrev";
            this.ttMain.SetToolTip(this.btnPrev, resources.GetString("btnPrev.ToolTip"));
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.ttMain.SetToolTip(this.btnNext, resources.GetString("btnNext.ToolTip"));
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // tpnlMain
            // 
            resources.ApplyResources(this.tpnlMain, "tpnlMain");
            this.tpnlMain.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tpnlMain.Controls.Add(this.tcMain, 0, 1);
            this.tpnlMain.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tpnlMain.Name = "tpnlMain";
            this.ttMain.SetToolTip(this.tpnlMain, resources.GetString("tpnlMain.ToolTip"));
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel1.Controls.Add(this.label17);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.ttMain.SetToolTip(this.flowLayoutPanel1, resources.GetString("flowLayoutPanel1.ToolTip"));
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::TalvoVik.Properties.Resources.folder_gear_32x32;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.ttMain.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            this.ttMain.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
            // 
            // tcMain
            // 
            resources.ApplyResources(this.tcMain, "tcMain");
            this.tcMain.Controls.Add(this.tpgGeneral);
            this.tcMain.Controls.Add(this.tpgRestrictions);
            this.tcMain.Controls.Add(this.tpgExtendedOptions);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.ttMain.SetToolTip(this.tcMain, resources.GetString("tcMain.ToolTip"));
            // 
            // tpgGeneral
            // 
            resources.ApplyResources(this.tpgGeneral, "tpgGeneral");
            this.tpgGeneral.Controls.Add(this.entryAutoTextView1);
            this.tpgGeneral.Name = "tpgGeneral";
            this.ttMain.SetToolTip(this.tpgGeneral, resources.GetString("tpgGeneral.ToolTip"));
            this.tpgGeneral.UseVisualStyleBackColor = true;
            // 
            // entryAutoTextView1
            // 
            resources.ApplyResources(this.entryAutoTextView1, "entryAutoTextView1");
            this.entryAutoTextView1.AutoText = "";
            this.entryAutoTextView1.BackColor = System.Drawing.SystemColors.Control;
            this.entryAutoTextView1.CaseSensitive = false;
            this.entryAutoTextView1.Description = "";
            this.entryAutoTextView1.EntryComment = "";
            this.entryAutoTextView1.HotKeyModifiers = TalvoVik.VirtualKeys.ModifierKeys.None;
            this.entryAutoTextView1.HotKeyValue = System.Windows.Forms.Keys.None;
            autoTextLimiters1.DeleteSuffix = false;
            autoTextLimiter1.CustomChars = "";
            autoTextLimiter1.CustomString = "";
            autoTextLimiter1.Limiter = TalvoVik.CharClasses.Limiter.AnyExcept;
            autoTextLimiter1.Types = TalvoVik.CharClasses.Types.Letter | TalvoVik.CharClasses.Types.Digit;
            autoTextLimiters1.Prefix = autoTextLimiter1;
            autoTextLimiter2.CustomChars = "";
            autoTextLimiter2.CustomString = "";
            autoTextLimiter2.Limiter = TalvoVik.CharClasses.Limiter.AnyExcept;
            autoTextLimiter2.Types = TalvoVik.CharClasses.Types.Letter | TalvoVik.CharClasses.Types.Digit;
            autoTextLimiters1.Suffix = autoTextLimiter2;
            this.entryAutoTextView1.Limiters = autoTextLimiters1;
            this.entryAutoTextView1.Name = "entryAutoTextView1";
            this.ttMain.SetToolTip(this.entryAutoTextView1, resources.GetString("entryAutoTextView1.ToolTip"));
            // 
            // tpgRestrictions
            // 
            resources.ApplyResources(this.tpgRestrictions, "tpgRestrictions");
            this.tpgRestrictions.Controls.Add(this.qualificationView1);
            this.tpgRestrictions.Name = "tpgRestrictions";
            this.ttMain.SetToolTip(this.tpgRestrictions, resources.GetString("tpgRestrictions.ToolTip"));
            this.tpgRestrictions.UseVisualStyleBackColor = true;
            // 
            // qualificationView1
            // 
            resources.ApplyResources(this.qualificationView1, "qualificationView1");
            this.qualificationView1.BackColor = System.Drawing.SystemColors.Control;
            this.qualificationView1.Name = "qualificationView1";
            this.ttMain.SetToolTip(this.qualificationView1, resources.GetString("qualificationView1.ToolTip"));
            // 
            // tpgExtendedOptions
            // 
            resources.ApplyResources(this.tpgExtendedOptions, "tpgExtendedOptions");
            this.tpgExtendedOptions.Controls.Add(this.entryExtendedOptionsView);
            this.tpgExtendedOptions.Name = "tpgExtendedOptions";
            this.ttMain.SetToolTip(this.tpgExtendedOptions, resources.GetString("tpgExtendedOptions.ToolTip"));
            this.tpgExtendedOptions.UseVisualStyleBackColor = true;
            // 
            // entryExtendedOptionsView
            // 
            resources.ApplyResources(this.entryExtendedOptionsView, "entryExtendedOptionsView");
            this.entryExtendedOptionsView.BackColor = System.Drawing.SystemColors.Control;
            this.entryExtendedOptionsView.MatchStartIndex = 1;
            this.entryExtendedOptionsView.MatchType = TalvoVik.Classes.AutoText.AutoTextSuggestions.MatchTypes.Both;
            this.entryExtendedOptionsView.Name = "entryExtendedOptionsView";
            this.entryExtendedOptionsView.OnChanged = null;
            this.ttMain.SetToolTip(this.entryExtendedOptionsView, resources.GetString("entryExtendedOptionsView.ToolTip"));
            this.entryExtendedOptionsView.UsagePermission = TalvoVik.Classes.AutoText.AutoTextSuggestions.UsagePermission.Inherited;
            // 
            // frmAutoTextGroupEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tpnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoTextGroupEditor";
            this.ttMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAutoTextGroupEditor_FormClosing);
            this.Shown += new System.EventHandler(this.frmAutoTextGroupEditor_Shown);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.tpnlMain.ResumeLayout(false);
            this.tpnlMain.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.tpgRestrictions.ResumeLayout(false);
            this.tpgExtendedOptions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TableLayoutPanel tpnlMain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpgGeneral;
        private System.Windows.Forms.TabPage tpgRestrictions;
        private TalvoVik.EntryAutoTextView entryAutoTextView1;
        private System.Windows.Forms.ToolTip ttMain;
        private TalvoVik.UserControls.QualificationView qualificationView1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage tpgExtendedOptions;
        private TalvoVik.UserControls.EntryExtendedOptionsView entryExtendedOptionsView;
    }
}
