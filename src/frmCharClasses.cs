/*
 * Shows one limiter's character classes as a checkable list, with two text boxes for the custom
 * characters and the custom string that are editable only while their own class is checked.
 * Setting AutoTextLimiter loads the title, the labels, the boxes and the rows from that object and
 * keeps a reference to it, so it has to be set before the form is used. The OK click folds the
 * checked rows back into one flags value and writes the flags and both texts into that same
 * object. Cancel has no handler, so the limiter keeps its old values.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalvoVik.Languages;

namespace TalvoVik
{
    /// <summary>
    /// Edits the character classes, custom characters and custom string of one limiter in place:
    /// OK writes them back into the AutoTextLimiter it was given, Cancel leaves it untouched.
    /// </summary>
    public class frmCharClasses : Form
    {
        /// <summary>
        /// The check boxes hold the state. The single column has no visible header and is given its
        /// width in the constructor, so each description fits on one row.
        /// </summary>
        private readonly ListView lvCharClasses = new ListView { Name = "lvCharClasses", Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };
        /// <summary>
        /// With AutoSize, a maximum width of 400 and a maximum height of 0 (no height limit), the
        /// long explanatory text wraps at 400 pixels and the label grows downward.
        /// </summary>
        private readonly Label lblCustomChars = new Label { AutoSize = true, MaximumSize = new Size(400, 0) };
        private readonly TextBox tbCustomChars = new TextBox { Name = "tbCustomChars", Dock = DockStyle.Fill };
        private readonly Label lblCustomString = new Label { AutoSize = true, MaximumSize = new Size(400, 0) };
        private readonly TextBox tbCustomString = new TextBox { Name = "tbCustomString", Dock = DockStyle.Fill };
        private readonly Button btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true };
        /// <summary>
        /// Cancel only carries a DialogResult, and no code path writes to the limiter when it is
        /// clicked.
        /// </summary>
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = GlobalStrings.Abbrechen, AutoSize = true, DialogResult = DialogResult.Cancel };

        /// <summary>
        /// This is the object passed to AutoTextLimiter, not a copy, and btnOk_Click writes
        /// straight into it. It stays null until the property is set.
        /// </summary>
        private Classes.AutoTextLimiter _limiter;

        public Classes.AutoTextLimiter AutoTextLimiter
        {
            set
            {
                _limiter = value;
                // Both labels pick one of two texts depending on whether the limiter's mode is
                // Only.
                bool only = value.Limiter == CharClasses.Limiter.Only;
                Text = CharClasses.GetDescription(value.Limiter);
                lblCustomChars.Text = only ? GlobalStrings.FortlaufendeAuflistungEinzelnerZeichenDie : GlobalStrings.FortlaufendeAuflistungEinzelnerZeichenDieNicht;
                lblCustomString.Text = only ? GlobalStrings.EineZeichenketteBzwEinOderMehrereWörterDie : GlobalStrings.EineZeichenketteBzwEinOderMehrereWörterDieNicht;
                tbCustomChars.Text = value.CustomChars;
                tbCustomString.Text = value.CustomString;

                // The rows are cleared first, so setting the property again does not add a second
                // set. One row is added per enum value, in the order Enum.GetValues returns them,
                // and a row is checked when the limiter's Types include that flag.
                lvCharClasses.Items.Clear();
                foreach (CharClasses.Types type in Enum.GetValues(typeof(CharClasses.Types)))
                {
                    lvCharClasses.Items.Add(new CharClassListItem(CharClasses.GetDescription(type)) { CharClass = type, Checked = value.Types.HasFlag(type) });
                }
                // This runs after all rows exist, so the two boxes start enabled or disabled to
                // match the loaded flags.
                UpdateCustomFields();
            }
        }

        public frmCharClasses()
        {
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 420);
            // Enter clicks btnOk and Escape clicks btnCancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            lvCharClasses.Columns.Add("", 380);
            // Checking or unchecking any row re-evaluates which of the two custom boxes may be
            // typed in.
            lvCharClasses.ItemChecked += (s, e) => UpdateCustomFields();
            btnOk.Click += btnOk_Click;

            // In a right-to-left flow the first control added goes to the right edge, so Cancel
            // sits rightmost with OK to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, Padding = new Padding(8) };
            // Only the first row gets a percent style, so the list view in that row takes the
            // spare height while the labels, boxes and buttons keep their own size.
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.Controls.AddRange(new Control[] { lvCharClasses, lblCustomChars, tbCustomChars, lblCustomString, tbCustomString, buttons });
            Controls.Add(layout);
        }

        /// <summary>
        /// The custom characters and the custom string can only be typed while their class is checked.
        /// </summary>
        private void UpdateCustomFields()
        {
            // This reads the rows' current check state rather than the limiter. For example, with
            // Letter and CustomChars checked, only tbCustomChars is enabled.
            var checkedTypes = lvCharClasses.Items.Cast<CharClassListItem>().Where(i => i.Checked).Select(i => i.CharClass).ToList();
            tbCustomChars.Enabled = checkedTypes.Contains(CharClasses.Types.CustomChars);
            tbCustomString.Enabled = checkedTypes.Contains(CharClasses.Types.CustomString);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The fold starts from no flags and ORs in each checked row. For example, Space and
            // CustomChars checked give Space | CustomChars, and no checked row stores 0.
            _limiter.Types = lvCharClasses.Items.Cast<CharClassListItem>().Where(i => i.Checked).Aggregate((CharClasses.Types)0, (types, i) => types | i.CharClass);
            // Both texts are stored even when their class is unchecked and the box is disabled.
            _limiter.CustomChars = tbCustomChars.Text;
            _limiter.CustomString = tbCustomString.Text;
            // The caller reads this result to tell OK from Cancel.
            DialogResult = DialogResult.OK;
        }
    }
}
