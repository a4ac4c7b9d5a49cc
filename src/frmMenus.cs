using TalvoVik.Classes;
using TalvoVik.Classes._General;
using TalvoVik.Properties;
using TalvoVik.Languages;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik
{
    /// <summary>
    /// Hidden host form that exists only to own the tray icon and its context menu.
    /// </summary>
    public class frmMenus : Form
    {
        private IContainer components;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip cmsNotify;
        private ToolStripMenuItem miTest;
        private ToolStripMenuItem miExitProgram;

        public frmMenus()
        {
            InitializeComponent();
            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        private void frmMenus_Load(object sender, EventArgs e)
        {
            // The form never appears. Only the tray icon is visible, and ShowInTaskbar false keeps
            // it off the taskbar.
            this.Hide();
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = false;
            this.notifyIcon1.Visible = true;
        }

        private void frmMenus_Shown(object sender, EventArgs e)
        {
            // The show that follows Load undoes its Hide, so the form is hidden again here.
            this.Hide();
            // Catalogues are initialized before the watcher is activated. StartPaused is applied
            // afterwards, so it only switches the status and the icon.
            Catalogues.Instance.Initialize(); 
            AutoTextWatcher.Instance.Activate();

            if (ProgramOptions.Instance.General.StartPaused)
                this.SetActivationStatus(false);

            // Goes through the click handler so that the single-editor guard also applies at
            // startup.
            if (App.Instance.IsDebugMode || ProgramOptions.Instance.General.ShowEntryEditorAtStart)
                this.miEditEntries_Click(null, EventArgs.Empty);
        }

        private void frmMenus_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Also reached through Application.Exit, so expansion stops before the process ends.
            AutoTextWatcher.Instance.Deactivate();
        }

        private void miEditEntries_Click(object sender, EventArgs e) {
            // Only one entries form is opened at a time.
            if (App.Instance.IsShowingEntriesForm)
                return;
            this.Hide();
            this.WindowState = FormWindowState.Normal;
            var frmEntries = new frmEntries();
            frmEntries.Show();
        }

        private void miExitProgram_Click(object sender, EventArgs e) {
            this.Hide();
            this.WindowState = FormWindowState.Normal;
            ExitProgram();
        }

        /// <summary>
        /// Both exits, the tray menu's and the main window's. Mono's Application.Exit raises no
        /// FormClosed, so an open main window and this form are closed first and their closing
        /// work runs.
        /// </summary>
        internal void ExitProgram() {
            Application.OpenForms.OfType<frmEntries>().FirstOrDefault()?.Close();
            this.Close();
            Application.Exit();
        }

        private void miSwitchActivationState_Click(object sender, EventArgs e) {
            this.SetActivationStatus(!UserSettings.Instance.Active);
        }

        private void SetActivationStatus(bool active) {
            UserSettings.Instance.Active = active;
            if (UserSettings.Instance.Active)
                this.notifyIcon1.Icon = Resources.atm_active;
            else
                this.notifyIcon1.Icon = Resources.atm_inactive;
        }

        private void AddStandardPopupItems() {
            this.cmsNotify.Items.Add(GlobalStrings.HauptfensterÖffnen + "...", null, this.miEditEntries_Click);
            this.cmsNotify.Items.Add(UserSettings.Instance.Active ? GlobalStrings.ProgrammausführungPausieren : GlobalStrings.ProgrammausführungFortsetzen, null, this.miSwitchActivationState_Click);
            this.cmsNotify.Items.Add(GlobalStrings.ProgrammBeenden, null, this.miExitProgram_Click);
        }

        private void notifyIcon1_MouseDown(object sender, MouseEventArgs e) {
            // The menu is rebuilt on every mouse press so that the pause/resume label matches the
            // current state. This also removes the items added by the designer.
            this.cmsNotify.Items.Clear();
            this.AddStandardPopupItems(); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // Mono's NotifyIcon does not join the container it is given; left to the finalizer,
                // it blocks the process's exit inside X.
                this.notifyIcon1.Dispose();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMenus));
            this.notifyIcon1 = new NotifyIcon(this.components);
            this.cmsNotify = new ContextMenuStrip(this.components);
            this.miTest = new ToolStripMenuItem();
            this.miExitProgram = new ToolStripMenuItem();
            this.cmsNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.cmsNotify;
            this.notifyIcon1.Icon = (Icon)resources.GetObject("notifyIcon1.Icon");
            this.notifyIcon1.Text = "AutoText Master";
            this.notifyIcon1.DoubleClick += new EventHandler(this.miEditEntries_Click);
            this.notifyIcon1.MouseDown += new MouseEventHandler(this.notifyIcon1_MouseDown);
            // 
            // cmsNotify
            // 
            this.cmsNotify.ImageScalingSize = new Size(18, 18);
            this.cmsNotify.Items.AddRange(new ToolStripItem[] { this.miTest, this.miExitProgram });
            this.cmsNotify.Name = "cmsNotify";
            this.cmsNotify.Size = new Size(142, 48);
            // 
            // miTest
            // 
            this.miTest.Name = "miTest";
            this.miTest.Size = new Size(141, 22);
            this.miTest.Text = "Test";
            // 
            // miExitProgram
            // 
            this.miExitProgram.Name = "miExitProgram";
            this.miExitProgram.Size = new Size(141, 22);
            this.miExitProgram.Text = "Exit program";
            this.miExitProgram.Click += new EventHandler(this.miExitProgram_Click);
            // 
            // frmMenus
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(282, 256);
            this.Font = new Font("Segoe UI", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmMenus";
            this.Text = "TalvoVik Tray";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.frmMenus_FormClosed);
            this.Load += new EventHandler(this.frmMenus_Load);
            this.Shown += new EventHandler(this.frmMenus_Shown);
            this.cmsNotify.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
