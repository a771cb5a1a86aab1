/*
 * Dialog for picking a day (1 to 31) and a month; the values read through Day and Month are stored
 * statically and preset in the next dialog opened.
 */
using System;
using System.Windows.Forms;

namespace Solrovan.PlanGrid
{
    public partial class frmSetDayOfTheMonth : Form
    {
        public frmSetDayOfTheMonth()
        {
            InitializeComponent();
            numDay.Value = save_day;
            dtMonth.Value = new DateTime(2000, save_month, 1);
        }

        private static byte save_day = 1;
        private static byte save_month = 1;

        public byte Day
        {
            get { save_day = (byte)numDay.Value; return save_day; }
        }

        public byte Month
        {
            get { save_month = (byte)dtMonth.Value.Month; return save_month; }
        }
    }
}
