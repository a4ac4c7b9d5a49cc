using TalvoVik.Classes;
using TalvoVik.Languages;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Input;

namespace TalvoVik {

    /// <summary>
    /// Modal dialog that captures one key through a KeyboardListener and closes with OK once an
    /// accepted key is released. The Cancel button closes it with Cancel.
    /// </summary>
    public class FormKeyReader : Form {

        public enum Usages {
            Suggestion = 0,
            AutoTextHotKey = 1,
        }

        /// <summary>
        /// Is set in KeyboardListener_KeyUp
        /// </summary>
        public Keys PressedKey;
        /// <summary>
        /// Stays null when neither the listener nor MapVirtualKey supplies a character for the key.
        /// </summary>
        public char? PressedKeyChar;

        KeyboardListener _keyboardListener;

        private IContainer components;
        private Label label1;
        private Button btnCancel;

        public Usages Usage { get; set; }

        public FormKeyReader() {
            InitializeComponent();
            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        private void FormKeyReader_Load(object sender, EventArgs e) {
            this.PressedKey = Keys.None;
            // The listener is created each time the form loads and is disposed again in
            // FormClosed.
            this._keyboardListener = new KeyboardListener();
            this._keyboardListener.KeyUp += this.KeyboardListener_KeyUp;
        }

        private void FormKeyReader_FormClosed(object sender, FormClosedEventArgs e) {
            this._keyboardListener.Dispose();
        }

        /// <summary>
        /// Reads a pressed keyboard key and stores it to <see cref="PressedKey"/>
        /// </summary>
        void KeyboardListener_KeyUp(object sender, RawKeyEventArgs args) {
            // Converts the WPF Key from the listener to a Win32 virtual-key code, which matches
            // the WinForms Keys values.
            this.PressedKey = (Keys)KeyInterop.VirtualKeyFromKey(args.Key);
            this.PressedKeyChar = string.IsNullOrEmpty(args.Character) ? (char?)null : args.Character.Last();
            string message = (this.Usage == Usages.AutoTextHotKey) ?
                                                GlobalStrings.DieseTasteKannNichtAlsZusatztaste : GlobalStrings.DieseTasteKannNichtVerwendet;
            // Rejected keys only show the message, so the dialog stays open and another key can be
            // tried.
            foreach (var key in new[] { Keys.Shift, Keys.ShiftKey, Keys.LShiftKey, Keys.RShiftKey,
                                        Keys.Control, Keys.ControlKey, Keys.LControlKey, Keys.RControlKey, 
                                        Keys.Menu, Keys.Alt, Keys.LMenu, Keys.RMenu,
                                        Keys.LWin, Keys.RWin,
                                        Keys.Back,Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.End, Keys.Home, Keys.Escape }) {

                if (this.PressedKey == key) {
                    MessageBox.Show(message);
                    return;
                }
            }

            // Any other key is accepted only if VirtualKeys has a description for it. None and
            // Sleep are exempt from this check.
            if (this.PressedKey != Keys.None && this.PressedKey != Keys.Sleep &&
                string.IsNullOrEmpty(VirtualKeys.GetDescription(this.PressedKey))) { 
                MessageBox.Show(message);
                return;
            }

            // Map type 2 asks for the unshifted character of the virtual key. A result outside
            // 0..65535, such as a negative value, makes Convert.ToChar throw, and the key then
            // keeps no character. A result of 0 is stored as '\0'.
            if (!this.PressedKeyChar.HasValue) {
                try {
                    int charCode = MapVirtualKey((uint)args.VKCode, 2);
                    // VKCode Mapping geht nur bis ASCII-Zeichen 255
                    this.PressedKeyChar = Convert.ToChar(charCode);
                }
                catch (Exception) {
                    // Ignorieren
                }
            }
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reports every dialog key as handled, so Enter, Escape and Tab do not move focus or press
        /// buttons while a key is being captured.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            return true;
        }

        // ---- Virtual Key to ANSI , OEM, UTF16-Little Endian : https://stackoverflow.com/questions/10024736/how-to-get-which-key-was-pressed-considering-the-active-keyboard-layout
        [DllImport("user32.dll")]
        static extern int MapVirtualKey(uint uCode, uint uMapType);

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormKeyReader));
            this.label1 = new Label();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormKeyReader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKeyReader";
            this.FormClosed += new FormClosedEventHandler(this.FormKeyReader_FormClosed);
            this.Load += new EventHandler(this.FormKeyReader_Load);
            this.ResumeLayout(false);
        }
    }
}
