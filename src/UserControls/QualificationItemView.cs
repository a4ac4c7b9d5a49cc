using TalvoVik.Classes._Entry;
using TalvoVik.Controls;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TalvoVik.UserControls
{
    public partial class QualificationItemView : UserControl, IQualificationItemView
    {

        private IQualificationView _parentView;

        public QualificationItemView()
        {
            InitializeComponent();
            Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        public IQualificationView ParentView
        {
            get
            {
                return _parentView;
            }

            set
            {
                _parentView = value;
            }
        }

        public QualificationItem QualificationItem
        {
            get
            {
                // Builds a new item on each call. The setter must have run first, because the
                // operator combo boxes are bound only there, and unboxing a null SelectedValue
                // throws.
                return new QualificationItem()
                {
                    ExecutablePathItem = { Operator = (BaseQualificationItem.ComparisonOperator)cbExecutablePathComparisonOperator.SelectedValue, Value = tbExecutablePathValue.Text },
                    WindowTitleItem = { Operator = (BaseQualificationItem.ComparisonOperator)cbWindowTitleComparisonOperator.SelectedValue, Value = tbWindowTitleValue.Text }
                };
            }

            set
            {
                // Bound here instead of in the constructor. Binding must come before the
                // SelectedValue assignments below, otherwise there is no item to match.
                cbExecutablePathComparisonOperator.DataSource = ComparisonOperatorItem.GetValues();
                cbExecutablePathComparisonOperator.DisplayMember = "Display";
                cbExecutablePathComparisonOperator.ValueMember = "Value";

                cbWindowTitleComparisonOperator.DataSource = ComparisonOperatorItem.GetValues();
                cbWindowTitleComparisonOperator.DisplayMember = "Display";
                cbWindowTitleComparisonOperator.ValueMember = "Value";

                cbExecutablePathComparisonOperator.SelectedValue = value.ExecutablePathItem.Operator;
                tbExecutablePathValue.Text = value.ExecutablePathItem.Value;
                cbWindowTitleComparisonOperator.SelectedValue = value.WindowTitleItem.Operator;
                tbWindowTitleValue.Text = value.WindowTitleItem.Value;
            }
        }

        public event EventHandler OnChanged;

        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            // Only an existing folder becomes the start folder; otherwise the dialog opens at its
            // default.
            if (Directory.Exists(tbExecutablePathValue.Text))
            {
                fbd.SelectedPath = tbExecutablePathValue.Text;
            }

            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                tbExecutablePathValue.Text = fbd.SelectedPath;
            }
            fbd.Dispose();
        }

        private void btnPlus_Click(object sender, EventArgs e)
        {
            _parentView.AddItemView(new QualificationItem());
        }

        private void btnMinus_Click(object sender, EventArgs e)
        {
            _parentView.RemoveItemView(this);
        }

        private void tbExecutablePathValue_SizeChanged(object sender, EventArgs e)
        {
            // Buttons start one pixel above the text box and are two pixels taller. Example: box
            // top 4, height 20 gives buttons top 3, height 22.
            btnSelectPath.Top = btnPlus.Top = tbExecutablePathValue.Top - 1;
            btnSelectPath.Height = btnPlus.Height = btnMinus.Height = tbExecutablePathValue.Height + 2;
            btnMinus.Top = tbWindowTitleValue.Top;
        }

        private void QualificationItemView_Resize(object sender, EventArgs e)
        {
            // The browse button is right-aligned to the width of the window title box, and the
            // path box fills the rest with a 5 pixel gap. Example: width 300 and button 30 give
            // left 270 and path width 265.
            btnSelectPath.Left = tbWindowTitleValue.Width - btnSelectPath.Width;
            tbExecutablePathValue.Width = btnSelectPath.Left - 5;
        }

        private void tbExecutablePathValue_TextChanged(object sender, EventArgs e)
        {
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        private void tbWindowTitleValue_TextChanged(object sender, EventArgs e)
        {
            OnChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
