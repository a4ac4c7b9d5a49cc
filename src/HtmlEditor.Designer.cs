namespace TalvoVik
{
    partial class HtmlEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlEditor));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSwitchContentType = new System.Windows.Forms.ToolStripDropDownButton();
            this.miSwitchToText = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchToRTF = new System.Windows.Forms.ToolStripMenuItem();
            this.miSwitchToHtml = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.miAddComboBox = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddAutoTextGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddTextbox = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddDate = new System.Windows.Forms.ToolStripMenuItem();
            this.miAddKey = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnRemoveObject = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnFont = new System.Windows.Forms.ToolStripButton();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnStrikeThrough = new System.Windows.Forms.ToolStripButton();
            this.btnAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.btnAlignCenter = new System.Windows.Forms.ToolStripButton();
            this.btnAlignRight = new System.Windows.Forms.ToolStripButton();
            this.btnJustifyFull = new System.Windows.Forms.ToolStripButton();
            this.btnBackColor = new System.Windows.Forms.ToolStripButton();
            this.btnIncIndent = new System.Windows.Forms.ToolStripButton();
            this.btnDecIndent = new System.Windows.Forms.ToolStripButton();
            this.btnUnorderedList = new System.Windows.Forms.ToolStripButton();
            this.btnOrderedList = new System.Windows.Forms.ToolStripButton();
            this.btnSubScript = new System.Windows.Forms.ToolStripButton();
            this.btnSuperScript = new System.Windows.Forms.ToolStripButton();
            this.btnInsertImage = new System.Windows.Forms.ToolStripButton();
            this.btnInsertLink = new System.Windows.Forms.ToolStripButton();
            this.btnUnlink = new System.Windows.Forms.ToolStripButton();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.tmrReassignEventHandler = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fpnlOptions = new System.Windows.Forms.FlowLayoutPanel();
            this.chkSingleLine = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fpnlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSwitchContentType,
            this.btnAddObject,
            this.btnEditObject,
            this.btnRemoveObject,
            this.btnFont,
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.btnStrikeThrough,
            this.btnAlignLeft,
            this.btnAlignCenter,
            this.btnAlignRight,
            this.btnJustifyFull,
            this.btnBackColor,
            this.btnIncIndent,
            this.btnDecIndent,
            this.btnUnorderedList,
            this.btnOrderedList,
            this.btnSubScript,
            this.btnSuperScript,
            this.btnInsertImage,
            this.btnInsertLink,
            this.btnUnlink});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnSwitchContentType
            // 
            resources.ApplyResources(this.btnSwitchContentType, "btnSwitchContentType");
            this.btnSwitchContentType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSwitchToText,
            this.miSwitchToRTF,
            this.miSwitchToHtml});
            this.btnSwitchContentType.Image = global::TalvoVik.Properties.Resources.page_internet;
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
            // btnFont
            // 
            resources.ApplyResources(this.btnFont, "btnFont");
            this.btnFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFont.Image = global::TalvoVik.Properties.Resources.font;
            this.btnFont.Name = "btnFont";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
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
            // btnStrikeThrough
            // 
            resources.ApplyResources(this.btnStrikeThrough, "btnStrikeThrough");
            this.btnStrikeThrough.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStrikeThrough.Image = global::TalvoVik.Properties.Resources.character_strikethrough;
            this.btnStrikeThrough.Name = "btnStrikeThrough";
            this.btnStrikeThrough.Click += new System.EventHandler(this.btnStrikeThrough_Click);
            // 
            // btnAlignLeft
            // 
            resources.ApplyResources(this.btnAlignLeft, "btnAlignLeft");
            this.btnAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlignLeft.Image = global::TalvoVik.Properties.Resources.paragraph_align_left;
            this.btnAlignLeft.Name = "btnAlignLeft";
            this.btnAlignLeft.Click += new System.EventHandler(this.btnAlignLeft_Click);
            // 
            // btnAlignCenter
            // 
            resources.ApplyResources(this.btnAlignCenter, "btnAlignCenter");
            this.btnAlignCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlignCenter.Image = global::TalvoVik.Properties.Resources.paragraph_align_center;
            this.btnAlignCenter.Name = "btnAlignCenter";
            this.btnAlignCenter.Click += new System.EventHandler(this.btnAlignCenter_Click);
            // 
            // btnAlignRight
            // 
            resources.ApplyResources(this.btnAlignRight, "btnAlignRight");
            this.btnAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAlignRight.Image = global::TalvoVik.Properties.Resources.paragraph_align_right;
            this.btnAlignRight.Name = "btnAlignRight";
            this.btnAlignRight.Click += new System.EventHandler(this.btnAlignRight_Click);
            // 
            // btnJustifyFull
            // 
            resources.ApplyResources(this.btnJustifyFull, "btnJustifyFull");
            this.btnJustifyFull.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnJustifyFull.Image = global::TalvoVik.Properties.Resources.paragraph_align_justified;
            this.btnJustifyFull.Name = "btnJustifyFull";
            this.btnJustifyFull.Click += new System.EventHandler(this.btnJustifyFull_Click);
            // 
            // btnBackColor
            // 
            resources.ApplyResources(this.btnBackColor, "btnBackColor");
            this.btnBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBackColor.Image = global::TalvoVik.Properties.Resources.character_font_highlight_color;
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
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
            // btnUnorderedList
            // 
            resources.ApplyResources(this.btnUnorderedList, "btnUnorderedList");
            this.btnUnorderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUnorderedList.Image = global::TalvoVik.Properties.Resources.list_bullets;
            this.btnUnorderedList.Name = "btnUnorderedList";
            this.btnUnorderedList.Click += new System.EventHandler(this.btnUnorderedList_Click);
            // 
            // btnOrderedList
            // 
            resources.ApplyResources(this.btnOrderedList, "btnOrderedList");
            this.btnOrderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOrderedList.Image = global::TalvoVik.Properties.Resources.list_numbers;
            this.btnOrderedList.Name = "btnOrderedList";
            this.btnOrderedList.Click += new System.EventHandler(this.btnOrderedList_Click);
            // 
            // btnSubScript
            // 
            resources.ApplyResources(this.btnSubScript, "btnSubScript");
            this.btnSubScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSubScript.Image = global::TalvoVik.Properties.Resources.character_subscript;
            this.btnSubScript.Name = "btnSubScript";
            this.btnSubScript.Click += new System.EventHandler(this.btnSubScript_Click);
            // 
            // btnSuperScript
            // 
            resources.ApplyResources(this.btnSuperScript, "btnSuperScript");
            this.btnSuperScript.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSuperScript.Image = global::TalvoVik.Properties.Resources.character_superscript;
            this.btnSuperScript.Name = "btnSuperScript";
            this.btnSuperScript.Click += new System.EventHandler(this.btnSuperScript_Click);
            // 
            // btnInsertImage
            // 
            resources.ApplyResources(this.btnInsertImage, "btnInsertImage");
            this.btnInsertImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsertImage.Image = global::TalvoVik.Properties.Resources.insert_picture;
            this.btnInsertImage.Name = "btnInsertImage";
            this.btnInsertImage.Click += new System.EventHandler(this.btnInsertImage_Click);
            // 
            // btnInsertLink
            // 
            resources.ApplyResources(this.btnInsertLink, "btnInsertLink");
            this.btnInsertLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsertLink.Image = global::TalvoVik.Properties.Resources.internet_link;
            this.btnInsertLink.Name = "btnInsertLink";
            this.btnInsertLink.Click += new System.EventHandler(this.btnInsertLink_Click);
            // 
            // btnUnlink
            // 
            resources.ApplyResources(this.btnUnlink, "btnUnlink");
            this.btnUnlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUnlink.Image = global::TalvoVik.Properties.Resources.internet_unlink;
            this.btnUnlink.Name = "btnUnlink";
            this.btnUnlink.Click += new System.EventHandler(this.btnUnlink_Click);
            // 
            // dlgColor
            // 
            this.dlgColor.AnyColor = true;
            this.dlgColor.FullOpen = true;
            // 
            // dlgFont
            // 
            this.dlgFont.ShowColor = true;
            // 
            // pnlParent
            // 
            resources.ApplyResources(this.pnlParent, "pnlParent");
            this.pnlParent.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlParent.Controls.Add(this.webBrowser1);
            this.pnlParent.Name = "pnlParent";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.fpnlOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 0);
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
            // HtmlEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "HtmlEditor";
            this.Load += new System.EventHandler(this.HtmlEditor_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlParent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fpnlOptions.ResumeLayout(false);
            this.fpnlOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnBold;
        private System.Windows.Forms.ToolStripButton btnInsertImage;
        private System.Windows.Forms.ToolStripButton btnInsertLink;
        private System.Windows.Forms.ToolStripButton btnItalic;
        private System.Windows.Forms.ToolStripButton btnUnderline;
        private System.Windows.Forms.ToolStripButton btnStrikeThrough;
        private System.Windows.Forms.ToolStripButton btnIncIndent;
        private System.Windows.Forms.ToolStripButton btnDecIndent;
        private System.Windows.Forms.ToolStripButton btnAlignLeft;
        private System.Windows.Forms.ToolStripButton btnAlignCenter;
        private System.Windows.Forms.ToolStripButton btnAlignRight;
        private System.Windows.Forms.ToolStripButton btnJustifyFull;
        private System.Windows.Forms.ToolStripButton btnBackColor;
        private System.Windows.Forms.ColorDialog dlgColor;
        private System.Windows.Forms.ToolStripButton btnFont;
        private System.Windows.Forms.FontDialog dlgFont;
        private System.Windows.Forms.ToolStripButton btnUnlink;
        private System.Windows.Forms.ToolStripButton btnUnorderedList;
        private System.Windows.Forms.ToolStripButton btnOrderedList;
        private System.Windows.Forms.ToolStripButton btnSubScript;
        private System.Windows.Forms.ToolStripButton btnSuperScript;
        private System.Windows.Forms.ToolStripDropDownButton btnAddObject;
        private System.Windows.Forms.ToolStripMenuItem miAddComboBox;
        private System.Windows.Forms.ToolStripMenuItem miAddAutoTextGroup;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.ToolStripMenuItem miAddTextbox;
        private System.Windows.Forms.ToolStripMenuItem miAddDate;
        private System.Windows.Forms.Timer tmrReassignEventHandler;
        private System.Windows.Forms.ToolStripDropDownButton btnSwitchContentType;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToText;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToRTF;
        private System.Windows.Forms.ToolStripMenuItem miSwitchToHtml;
        private System.Windows.Forms.ToolStripDropDownButton btnRemoveObject;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel fpnlOptions;
        private System.Windows.Forms.CheckBox chkSingleLine;
        private System.Windows.Forms.ToolStripMenuItem miAddKey;
        private System.Windows.Forms.ToolStripDropDownButton btnEditObject;
    }
}
