/*
 * A user control that edits one switch interval. Refresh fills a drop-down with every candidate
 * source and reads the interval's SwitchInterval metadata: the drop-down is shown when the
 * metadata has a source id, and the reserve checkbox when it has a reserve value. SaveData turns
 * the chosen template back into new metadata through the parent line. Refresh fills nothing until
 * both Interval and Sources are set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Solrovan.PlanGrid.RetranslationPlanGrid;
using Solrovan.ManagedPlugins.Plan;

namespace Solrovan.ManagedPlugins.Plan
{
    public partial class ReservedChannel : UserControl, IMetadataControl
    {
        public ReservedChannel()
        {
            InitializeComponent();
            lblChannel.Text = Localization.Getting.EO("Input:", "Вход:");
            lblComment.Text = Localization.Getting.EO("Comment:", "Комментарий:");
            chkReserved.Text = Localization.Getting.EO("Reserved", "Резерв разрешен");
        }

        private IntervalData _Interval;

        public IntervalData Interval
        {
            get { return _Interval; }
            // The check compares references, so assigning the same object again does not trigger a
            // refresh.
            set
            {
                if (_Interval == value)
                    return;
                _Interval = value;
                Refresh();
            }
        }

        private List<ISourceInfo> _Sources;

        public List<ISourceInfo> Sources
        {
            get { return _Sources; }
            set
            {
                if (_Sources == value)
                    return;
                _Sources = value;
                Refresh();
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (_Sources == null || _Interval == null)
                return;
            cmbChannel.Items.Clear();
            SwitchInterval md = (SwitchInterval)_Interval.MetaData;
            cmbChannel.Visible = (md.SourceId != null);
            if (md.SourceId != null)
            {
                ISourceInfo item = null;
                foreach (var src in _Sources)
                {
                    SwitchInterval i = (SwitchInterval)src;
                    cmbChannel.Items.Add(src);
                    // Every source is added to the list, but only the first one whose id and
                    // parent axis both match becomes the selection.
                    if (item == null && i.SourceId != null && i.SourceId == md.SourceId && src.ParentAxis == md.ParentAxis)
                        item = src;
                }
                // When nothing matches, the selection is cleared and the method returns before the
                // comment text and reserve checkbox are loaded.
                if (item == null)
                {
                    cmbChannel.SelectedIndex = -1;
                    return;
                }
                cmbChannel.SelectedItem = item;
            }
            txtComment.Text = _Interval.Comment;
            chkReserved.Checked = (md.Reserve != null && md.Reserve.Value);
            chkReserved.Visible = (md.Reserve != null);
        }

        public bool SaveData()
        {
            if (_Interval == null || _Interval.MetaData == null)
                return false;
            SwitchInterval md = (SwitchInterval)_Interval.MetaData;
            SwitchInterval templ = null;
            // Index 0 is taken as the reserve-enabling template and index 1 as the disabling one.
            // If the drop-down is also visible, its selection wins because it is checked last.
            if (chkReserved.Visible)
                templ = (SwitchInterval)(chkReserved.Checked ? _Sources[0] : _Sources[1]);
            if (cmbChannel.Visible)
                templ = (SwitchInterval)cmbChannel.SelectedItem;
            if (templ == null)
                return false;
            // The metadata is replaced by whatever the parent line's CreateInterval builds from
            // the template, and the name and comment are then copied onto the interval.
            _Interval.MetaData = md.ParentLine.CreateInterval(templ);
            _Interval.UserName = templ.UserName;
            _Interval.Comment = txtComment.Text;
            return true;
        }
    }
}
