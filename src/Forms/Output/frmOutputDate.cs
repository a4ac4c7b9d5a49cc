using TalvoVik.Classes;
using TalvoVik.Classes._General;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TalvoVik.Forms.Output
{
    public partial class frmOutputDate : Form
    {
        /// <summary>
        /// Starts five seconds ahead, so KeyUp is ignored until Shown stores the real opening time.
        /// </summary>
        private DateTime openedTime = DateTime.Now.AddSeconds(5);

        public string SelectedDate { get; private set; }
        public CatalogueInfo CatalogueInfo { get; set; }
        public int EntryId { get; set; }
        public int NameId { get; set; }
        public string ObjectName { get; set; }
        public Point CaretPosition { get; set; }


        public frmOutputDate()
        {
            InitializeComponent();
            this.Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Regular);
        }

        private void frmOutputDate_Load(object sender, EventArgs e)
        {
            // A caret at the top-left origin is treated as unknown. The form is then centred on
            // the primary screen, e.g. 1920x1080 with 400x300 gives (760, 390).
            if (CaretPosition.X < 20 && CaretPosition.Y == 0)
            {
                CaretPosition = new Point(
                    Screen.PrimaryScreen.Bounds.Width / 2 - Width / 2,
                    Screen.PrimaryScreen.Bounds.Height / 2 - Height / 2);
            }

            ProgramConfiguration.AssignCaretPosition(this, CaretPosition);

            var dateData = GetItemData();
            monthCalendar1.SelectionStart = dateData.GetDate();
            // Stays empty unless a date is confirmed, so Cancel yields "".
            SelectedDate = "";

            lblCaption.Text = ProgramConfiguration.GetOutputLabelText(dateData.Label);
        }



        private void frmOutputDate_Shown(object sender, EventArgs e)
        {
            Activate();
            monthCalendar1.Focus();
            openedTime = DateTime.Now; //Because the opening keystroke can throw the form's timing off, let's store the time now.
        }

        private DateData GetItemData()
        {
            TItemDbAccess<ObjectItem> access = new TItemDbAccess<ObjectItem>(this.CatalogueInfo);

            var objectItem = access.ReadItem(NameId);

            // Throws if the stored item data is not DateData.
            return (DateData)objectItem.IData;
        }

        private void frmOutputDate_Deactivate(object sender, EventArgs e)
        {
            if (ProgramOptions.Instance.General.CloseOutputFormsOnLostFocus)
            {
                Close();
            }
        }
        
        private void DateSelected()
        {
            var itemData = GetItemData();
            // Forced to Fixed so GetDateFormatted formats the calendar choice instead of the
            // stored date rule.
            itemData.DateType = DateData.DateTypes.Fixed;
            itemData.FixedDate = monthCalendar1.SelectionStart;
            SelectedDate = itemData.GetDateFormatted();
            Thread.Sleep(100);
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        private void frmOutputDate_KeyUp(object sender, KeyEventArgs e)
        {
            if ((DateTime.Now - openedTime).TotalMilliseconds < 100) //Because the opening keystroke can throw the form's timing off
            {
                return;
            }
            
            if (e.KeyCode == Keys.Return)
            {
                DateSelected();
            }
        }

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            DateSelected();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DateSelected();
        }
    }
}
