namespace TalvoVik.UserControls
{
    partial class RegisterStartPageView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterStartPageView));
            this.rbtnFullVersion = new System.Windows.Forms.RadioButton();
            this.rbtnUpgrade = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rbtnFullVersion
            // 
            resources.ApplyResources(this.rbtnFullVersion, "rbtnFullVersion");
            this.rbtnFullVersion.Name = "rbtnFullVersion";
            this.rbtnFullVersion.TabStop = true;
            this.rbtnFullVersion.UseVisualStyleBackColor = true;
            // 
            // rbtnUpgrade
            // 
            resources.ApplyResources(this.rbtnUpgrade, "rbtnUpgrade");
            this.rbtnUpgrade.Name = "rbtnUpgrade";
            this.rbtnUpgrade.TabStop = true;
            this.rbtnUpgrade.UseVisualStyleBackColor = true;
            // 
            // RegisterStartPageView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.rbtnUpgrade);
            this.Controls.Add(this.rbtnFullVersion);
            this.Name = "RegisterStartPageView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbtnFullVersion;
        private System.Windows.Forms.RadioButton rbtnUpgrade;
    }
}
