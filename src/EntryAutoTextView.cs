using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Languages;
using TalvoVik.Properties;
using TalvoVik.UserControls;
using System;
using System.Windows.Forms;

namespace TalvoVik
{
    public partial class EntryAutoTextView : UserControl, IEntryAutoTextView
    {
        Keys _hotKeyValue;

        IAutoTextLimiterView _iAutoTextLimiterView;


        public EntryAutoTextView()
        {
            InitializeComponent();

            // This is set after InitializeComponent, so it replaces the font applied from
            // resources.
            this.Font = new System.Drawing.Font(System.Drawing.SystemFonts.MessageBoxFont, System.Drawing.FontStyle.Regular);

            _iAutoTextLimiterView = vwAutoTextLimiter;
        }


        /// <summary>
        /// This fills lblKey even if HotKeyValue is never assigned.
        /// </summary>
        public void Initialize()
        {
            UpdateHotKeyValueText();
        }

        public string Description
        {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }

        public string EntryComment
        {
            get { return tbComment.Text; }
            set { tbComment.Text = value; }
        }

        public string AutoText
        {
            get { return tbAutoText.Text; }
            set { tbAutoText.Text = value; }
        }

        public AutoTextLimiters Limiters
        {
            get { return _iAutoTextLimiterView.Limiters; }
            set { _iAutoTextLimiterView.Limiters = value; }
        }

        public bool CaseSensitive
        {
            get { return chkCaseSensitive.Checked; }
            set { chkCaseSensitive.Checked = value; }
        }

        public VirtualKeys.ModifierKeys HotKeyModifiers
        {
            get
            {
                // Checked boxes are OR-ed together, so Shift and Alt checked gives Shift | Alt.
                var m = VirtualKeys.ModifierKeys.None;
                if (chkShift.Checked) m |= VirtualKeys.ModifierKeys.Shift;
                if (chkStrg.Checked) m |= VirtualKeys.ModifierKeys.Ctrl;
                if (chkAlt.Checked) m |= VirtualKeys.ModifierKeys.Alt;
                return m;
            }
            set
            {
                // Each box follows its own flag, so setting None unchecks all three.
                chkShift.Checked = value.HasFlag(VirtualKeys.ModifierKeys.Shift);
                chkStrg.Checked = value.HasFlag(VirtualKeys.ModifierKeys.Ctrl);
                chkAlt.Checked = value.HasFlag(VirtualKeys.ModifierKeys.Alt);
            }
        }

        public Keys HotKeyValue
        {
            get { return _hotKeyValue; }
            set 
            {
                _hotKeyValue = value;
                UpdateHotKeyValueText();
            }
        }

        public void FocusTbName()
        {
            tbName.Focus();
            tbName.SelectAll();
        }


        private void UpdateHotKeyValueText()
        {
            // Both 0 (the field's default) and Keys.Sleep count as "no hotkey" and show
            // GlobalStrings.Keine. The reset link stores Keys.Sleep, so either value must be
            // treated as cleared wherever the key is read.
            if (_hotKeyValue == 0 || _hotKeyValue == Keys.Sleep)
                lblKey.Text = GlobalStrings.Keine;
            else
                lblKey.Text = VirtualKeys.GetDescription(_hotKeyValue);
        }

        private void lblResetHotKey_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HotKeyModifiers = VirtualKeys.ModifierKeys.None;
            // This goes through the property setter so that lblKey is refreshed.
            HotKeyValue = Keys.Sleep;
        }

        private void EntryAutoTextView_Load(object sender, EventArgs e)
        {
            this.ActiveControl = tbName;
        }

        private void lblSelectKey_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (var f = new FormKeyReader { Usage = FormKeyReader.Usages.AutoTextHotKey })
            {
                f.ShowDialog();
                if (f.DialogResult == DialogResult.OK)
                {
                    // This has the same effect as setting HotKeyValue. The modifier boxes are left
                    // as they are, and a cancelled dialog keeps the previous key.
                    _hotKeyValue = f.PressedKey;
                    UpdateHotKeyValueText();
                }
            }
        }
    }
}
