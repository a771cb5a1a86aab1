/*
 * Dialog that lets the user choose a single date on a month calendar; SelectedDateTime reads the
 * selection and sets it when the value is within range.
 */
using System;
using System.Windows.Forms;

namespace RouterManualControl.CommonForms
{
    /// <summary>
    /// Форма выбора даты.
    /// </summary>
    public partial class DateSelector : Form
    {
        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DateSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public DateTime SelectedDateTime
        {
            // The designer limits the selection to one day, so the start of the range is the
            // chosen date.
            get { return MonthCalendar1.SelectionRange.Start; }
            set
            {
                // A value outside MinDate..MaxDate is ignored and the current selection stays.
                if (value >= MonthCalendar1.MinDate && value <= MonthCalendar1.MaxDate)
                    MonthCalendar1.SetDate(value);
            }
        }
        #endregion


    }
}
