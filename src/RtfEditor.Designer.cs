namespace TalvoVik
{
    partial class RtfEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RtfEditor));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSwitchContentType = new System.Windows.Forms.ToolStripDropDownButton();
            this.miSwitchToText = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchToRTF = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchToHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddComboBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddAutoTextGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddTextbox = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddDate = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddKey = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnRemoveObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cbFonts = new System.Windows.Forms.ToolStripComboBox();
            this.cbFontSizes = new System.Windows.Forms.ToolStripComboBox();
            this.btnIncreaseFontSize = new System.Windows.Forms.ToolStripButton();
            this.btnDecreaseFontSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnForeColor = new System.Windows.Forms.ToolStripButton();
            this.btnBackColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.btnAlignRight = new System.Windows.Forms.ToolStripButton();
            this.btnAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnIncIndent = new System.Windows.Forms.ToolStripButton();
            this.btnDecIndent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBullet = new System.Windows.Forms.ToolStripButton();
            this.btnInsertImage = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.richTextBox1 = new TalvoVik.Controls.RichTextBoxV5();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fpnlOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.chkSingleLine = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fpnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSwitchContentType,
            this.toolStripSeparator7,
            this.btnAddObject,
            this.btnEditObject,
            this.btnRemoveObject,
            this.toolStripSeparator6,
            this.cbFonts,
            this.cbFontSizes,
            this.btnIncreaseFontSize,
            this.btnDecreaseFontSize,
            this.toolStripSeparator1,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.toolStripSeparator2,
            this.btnForeColor,
            this.btnBackColor,
            this.toolStripSeparator3,
            this.btnAlignLeft,
            this.btnAlignRight,
            this.btnAlignCenter,
            this.toolStripSeparator4,
            this.btnIncIndent,
            this.btnDecIndent,
            this.toolStripSeparator5,
            this.btnBullet,
            this.btnInsertImage});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnSwitchContentType
            // 
            resources.ApplyResources(this.btnSwitchContentType, "btnSwitchContentType");
            this.btnSwitchContentType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSwitchToText,
            this.miSwitchToRTF,
            this.miSwitchToHtml});
            this.btnSwitchContentType.Image = global::TalvoVik.Properties.Resources.document_text_picture;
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
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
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
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // cbFonts
            // 
            resources.ApplyResources(this.cbFonts, "cbFonts");
            this.cbFonts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbFonts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbFonts.DropDownWidth = 160;
            this.cbFonts.Name = "cbFonts";
            this.cbFonts.SelectedIndexChanged += new System.EventHandler(this.cbFonts_SelectedIndexChanged);
            // 
            // cbFontSizes
            // 
            resources.ApplyResources(this.cbFontSizes, "cbFontSizes");
            this.cbFontSizes.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbFontSizes.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbFontSizes.Name = "cbFontSizes";
            this.cbFontSizes.SelectedIndexChanged += new System.EventHandler(this.cbFontSizes_SelectedIndexChanged);
            // 
            // btnIncreaseFontSize
            // 
            resources.ApplyResources(this.btnIncreaseFontSize, "btnIncreaseFontSize");
            this.btnIncreaseFontSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIncreaseFontSize.Image = global::TalvoVik.Properties.Resources.font_grow;
            this.btnIncreaseFontSize.Name = "btnIncreaseFontSize";
            this.btnIncreaseFontSize.Click += new System.EventHandler(this.btnIncreaseFontSize_Click);
            // 
            // btnDecreaseFontSize
            // 
            resources.ApplyResources(this.btnDecreaseFontSize, "btnDecreaseFontSize");
            this.btnDecreaseFontSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDecreaseFontSize.Image = global::TalvoVik.Properties.Resources.font_shrink;
            this.btnDecreaseFontSize.Name = "btnDecreaseFontSize";
            this.btnDecreaseFontSize.Click += new System.EventHandler(this.btnDecreaseFontSize_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnBold
            // 
            resources.ApplyResources(this.btnBold, "btnBold");
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBold.Image = global::TalvoVik.Properties.Resources.character_bold;
            this.btnBold.Name = "btnBold";
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // btnItalic
            // 
            resources.ApplyResources(this.btnItalic, "btnItalic");
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnItalic.Image = global::TalvoVik.Properties.Resources.character_italic;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            resources.ApplyResources(this.btnUnderline, "btnUnderline");
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUnderline.Image = global::TalvoVik.Properties.Resources.character_underline;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // btnForeColor
            // 
            resources.ApplyResources(this.btnForeColor, "btnForeColor");
            this.btnForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnForeColor.Image = global::TalvoVik.Properties.Resources.character_font_color;
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
            // 
            // btnBackColor
            // 
            resources.ApplyResources(this.btnBackColor, "btnBackColor");
            this.btnBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBackColor.Image = global::TalvoVik.Properties.Resources.character_font_highlight_color;
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // btnAlignLeft
            // 
            resources.ApplyResources(this.btnAlignLeft, "btnAlignLeft");
            this.btnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlignLeft.Image = global::TalvoVik.Properties.Resources.paragraph_align_left;
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Click += new System.EventHandler(this.btnAlignLeft_Click);
            // 
            // btnAlignRight
            // 
            resources.ApplyResources(this.btnAlignRight, "btnAlignRight");
            this.btnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlignRight.Image = global::TalvoVik.Properties.Resources.paragraph_align_right;
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Click += new System.EventHandler(this.btnAlignRight_Click);
            // 
            // btnAlignCenter
            // 
            resources.ApplyResources(this.btnAlignCenter, "btnAlignCenter");
            this.btnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlignCenter.Image = global::TalvoVik.Properties.Resources.paragraph_align_center;
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Click += new System.EventHandler(this.btnAlignCenter_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // btnIncIndent
            // 
            resources.ApplyResources(this.btnIncIndent, "btnIncIndent");
            this.btnIncIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIncIndent.Image = global::TalvoVik.Properties.Resources.paragraph_indent_left;
            this.btnIncIndent.Name = "btnIncIndent";
            this.btnIncIndent.Click += new System.EventHandler(this.btnIncIndent_Click);
            // 
            // btnDecIndent
            // 
            resources.ApplyResources(this.btnDecIndent, "btnDecIndent");
            this.btnDecIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDecIndent.Image = global::TalvoVik.Properties.Resources.paragraph_undent_left;
            this.btnDecIndent.Name = "btnDecIndent";
            this.btnDecIndent.Click += new System.EventHandler(this.btnDecIndent_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // btnBullet
            // 
            resources.ApplyResources(this.btnBullet, "btnBullet");
            this.btnBullet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBullet.Image = global::TalvoVik.Properties.Resources.list_bullets;
            this.btnBullet.Name = "btnBullet";
            this.btnBullet.Click += new System.EventHandler(this.btnBullet_Click);
            // 
            // btnInsertImage
            // 
            resources.ApplyResources(this.btnInsertImage, "btnInsertImage");
            this.btnInsertImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsertImage.Image = global::TalvoVik.Properties.Resources.insert_picture;
            this.btnInsertImage.Name = "btnInsertImage";
            this.btnInsertImage.Click += new System.EventHandler(this.btnInsertImage_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // dlgColor
            // 
            this.dlgColor.AnyColor = true;
            this.dlgColor.FullOpen = true;
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlContent.Controls.Add(this.richTextBox1);
            this.pnlContent.Name = "pnlContent";
            // 
            // richTextBox1
            // 
            this.richTextBox1.AcceptsTab = true;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.AutoWordSelection = true;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.EnableAutoDragDrop = true;
            this.richTextBox1.HideSelection = false;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
            this.richTextBox1.Click += new System.EventHandler(this.richTextBox1_Click);
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
            this.richTextBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseMove);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.fpnlOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlContent, 0, 0);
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
            // RtfEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "RtfEditor";
            this.Load += new System.EventHandler(this.RtfEditor_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fpnlOptions.ResumeLayout(false);
            this.fpnlOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnBold;
        private System.Windows.Forms.ToolStripButton btnInsertImage;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton btnItalic;
        private System.Windows.Forms.ToolStripButton btnUnderline;
        private System.Windows.Forms.ToolStripButton btnAlignLeft;
        private System.Windows.Forms.ToolStripButton btnAlignCenter;
        private System.Windows.Forms.ToolStripButton btnAlignRight;
        private System.Windows.Forms.ToolStripButton btnBackColor;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.ToolStripButton btnIncIndent;
        private System.Windows.Forms.ToolStripButton btnDecIndent;
        private System.Windows.Forms.ToolStripButton btnBullet;
        private System.Windows.Forms.ToolStripDropDownButton btnAddObject;
        private System.Windows.Forms.ToolStripMenuItem miAddComboBox;
        private System.Windows.Forms.ToolStripMenuItem miAddAutoTextGroup;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ToolStripMenuItem miAddTextbox;
        private System.Windows.Forms.ToolStripMenuItem miAddDate;
        private System.Windows.Forms.ToolStripDropDownButton btnSwitchContentType;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToText;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToRTF;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToHtml;
        private System.Windows.Forms.ToolStripDropDownButton btnRemoveObject;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel fpnlOptions;
        private System.Windows.Forms.CheckBox chkSingleLine;
        private System.Windows.Forms.ToolStripComboBox cbFonts;
        private System.Windows.Forms.ToolStripComboBox cbFontSizes;
        private System.Windows.Forms.ToolStripButton btnIncreaseFontSize;
        private System.Windows.Forms.ToolStripButton btnDecreaseFontSize;
        private System.Windows.Forms.ToolStripButton btnForeColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private TalvoVik.Controls.RichTextBoxV5 richTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem miAddKey;
        private System.Windows.Forms.ToolStripDropDownButton btnEditObject;
    }
}
