using TalvoVik.Classes;
using TalvoVik.Classes._Entry;
using TalvoVik.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalvoVik.UserControls
{
    public partial class AutoTextLimiterView : UserControl, IAutoTextLimiterView
    {
        private bool _loading;
        private AutoTextLimiters _limiters;

        public AutoTextLimiterView()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            // Must exist before the combo boxes are bound, because their SelectedIndexChanged
            // handlers read _limiters.Prefix and _limiters.Suffix.
            _limiters = new AutoTextLimiters();

            // Binding DataSource and setting SelectedValue raise SelectedIndexChanged; while
            // _loading is set the handlers only refresh labels and leave _limiters unchanged.
            _loading = true;
            cbPrefixLimiter.DataSource = CharClasses.GetValues();
            cbPrefixLimiter.DisplayMember = "Display";
            cbPrefixLimiter.ValueMember = "Value";
            cbPrefixLimiter.SelectedValue = CharClasses.Limiter.AnyExcept;

            cbSuffixLimiter.DataSource = CharClasses.GetValues();
            cbSuffixLimiter.DisplayMember = "Display";
            cbSuffixLimiter.ValueMember = "Value";
            cbSuffixLimiter.SelectedValue = CharClasses.Limiter.AnyExcept;
            _loading = false;
        }

        public AutoTextLimiters Limiters
        {
            get
            {
                // Copies the current combo selections into _limiters and returns that same
                // instance, not a copy.
                _limiters.Prefix = _prefix;
                _limiters.Suffix = _suffix;
                _limiters.DeleteSuffix = _deleteSuffix;
                return _limiters;
            }

            set
            {
                // Assign the instance first: the _prefix and _suffix setters change SelectedValue,
                // and the resulting SelectedIndexChanged writes into _limiters, which must already
                // be the new object.
                _limiters = value;
                _prefix = value.Prefix;
                _suffix = value.Suffix;
                _deleteSuffix = value.DeleteSuffix;
            }
        }

        private AutoTextLimiter _prefix
        {
            get
            {
                // SelectedValue is null when nothing is selected; the stored limiter is then kept
                // as is.
                if (cbPrefixLimiter.SelectedValue != null)
                {
                    _limiters.Prefix.Limiter = (CharClasses.Limiter)cbPrefixLimiter.SelectedValue;
                }
                return _limiters.Prefix;
            }

            set
            {
                cbPrefixLimiter.SelectedValue = value.Limiter;
                SetCharClasses(btnPrefixLimiter, lblPrefix, value);
            }
        }

        private AutoTextLimiter _suffix
        {
            get
            {
                if (cbSuffixLimiter.SelectedValue != null)
                {
                    _limiters.Suffix.Limiter = (CharClasses.Limiter)cbSuffixLimiter.SelectedValue;
                }
                return _limiters.Suffix;
            }

            set
            {
                cbSuffixLimiter.SelectedValue = value.Limiter;
                SetCharClasses(btnSuffixLimiter, lblSuffix, value);
                UpdateDeleteSuffix();
            }
        }

        private bool _deleteSuffix
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        private void SetCharClasses(Button btn, Label lbl, AutoTextLimiter autoTextLimiter)
        {
            lbl.Text = string.Join(", ", CharClasses.GetDescriptions(autoTextLimiter.Types).Select(item => item.Display));
            // A character list only applies to AnyExcept and Only; other limiters hide the list
            // and disable the edit button.
            bool visible = autoTextLimiter.Limiter == CharClasses.Limiter.AnyExcept
                        || autoTextLimiter.Limiter == CharClasses.Limiter.Only;
            lbl.Visible = visible;
            btn.Enabled = visible;
        }

        private void cbPrefixLimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _limiters.Prefix.Limiter = (CharClasses.Limiter)cbPrefixLimiter.SelectedValue;
            }
            SetCharClasses(btnPrefixLimiter, lblPrefix, _limiters.Prefix);
        }

        private void cbSuffixLimiter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                _limiters.Suffix.Limiter = (CharClasses.Limiter)cbSuffixLimiter.SelectedValue;
            }
            UpdateDeleteSuffix();
            SetCharClasses(btnSuffixLimiter, lblSuffix, _limiters.Suffix);
        }

        private void UpdateDeleteSuffix()
        {
        }

        private void btnPrefixLimiter_Click(object sender, EventArgs e)
        {
            using (var charForm = new frmCharClasses())
            {
                charForm.AutoTextLimiter = _limiters.Prefix;
                // Matches the enabled state set by SetCharClasses; for other limiters no dialog
                // opens, and the label is still refreshed below.
                if (_limiters.Prefix.Limiter == CharClasses.Limiter.AnyExcept
                    || _limiters.Prefix.Limiter == CharClasses.Limiter.Only)
                {
                    charForm.ShowDialog();
                }

                SetCharClasses(btnPrefixLimiter, lblPrefix, _limiters.Prefix);
            }
        }

        private void btnSuffixLimiter_Click(object sender, EventArgs e)
        {
            using (var charForm = new frmCharClasses())
            {
                charForm.AutoTextLimiter = _limiters.Suffix;
                if (_limiters.Suffix.Limiter == CharClasses.Limiter.AnyExcept
                    || _limiters.Suffix.Limiter == CharClasses.Limiter.Only)
                {
                    charForm.ShowDialog();
                }

                SetCharClasses(btnSuffixLimiter, lblSuffix, _limiters.Suffix);
            }
        }
    }
}
