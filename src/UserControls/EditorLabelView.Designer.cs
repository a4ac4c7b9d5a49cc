using System;
using System.Windows.Forms;

namespace TalvoVik.UserControls {
    partial class EditorLabelView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorLabelView));
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tbLabel = new System.Windows.Forms.TextBox();
            this.pnlDescription = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSetAsContent = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.vwEditorView = new TalvoVik.UserControls.EditorView();
            this.pnlDescription.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // tbLabel
            //
            resources.ApplyResources(this.tbLabel, "tbLabel");
            this.tbLabel.Name = "tbLabel";
            this.ttMain.SetToolTip(this.tbLabel, resources.GetString("tbLabel.ToolTip"));
            this.tbLabel.TextChanged += new System.EventHandler(this.tbLabel_TextChanged);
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
            this.tableLayoutPanel1.Controls.Add(this.tbLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSetAsContent, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.ttMain.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            //
            // lblSetAsContent
            //
            resources.ApplyResources(this.lblSetAsContent, "lblSetAsContent");
            this.lblSetAsContent.Name = "lblSetAsContent";
            this.lblSetAsContent.TabStop = true;
            this.ttMain.SetToolTip(this.lblSetAsContent, resources.GetString("lblSetAsContent.ToolTip"));
            this.lblSetAsContent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSetAsContent_LinkClicked);
            //
            // label2
            //
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.ttMain.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            //
            // panel1
            //
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label3);
            this.panel1.Name = "panel1";
            this.ttMain.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            //
            // label3
            //
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            this.ttMain.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            //
            // vwEditorView
            //
            resources.ApplyResources(this.vwEditorView, "vwEditorView");
            this.vwEditorView.Name = "vwEditorView";
            this.ttMain.SetToolTip(this.vwEditorView, resources.GetString("vwEditorView.ToolTip"));
            //
            // EditorLabelView
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vwEditorView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlDescription);
            this.DoubleBuffered = true;
            this.Name = "EditorLabelView";
            this.ttMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.EditorLabelView_Load);
            this.pnlDescription.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip ttMain;
        private System.Windows.Forms.Panel pnlDescription;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox tbLabel;
        private System.Windows.Forms.LinkLabel lblSetAsContent;
        private Label label2;
        private Panel panel1;
        private Label label3;
        private EditorView vwEditorView;
    }
}
