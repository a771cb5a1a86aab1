using System;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// The interval dialog of a plan: the begin, and the plan's own editor of the interval's
    /// metadata (which also holds the comment) in place of the plain comment field.
    /// </summary>
    public class frmSetInterval : frmSetPeriod
    {
        private readonly IntervalData Interval;
        private readonly IMetadataControl Editor;

        public frmSetInterval(IEditionData edition, IntervalData interval, LineIntervalData data,
            TimeSpan on, TimeSpan to, TimeSpan minSize)
            : base(data, on, to, minSize)
        {
            Interval = interval;
            Editor = edition.CreateControl();
            Editor.Sources = ((ISourceInfo)interval.MetaData).ParentAxis.Sources;
            Editor.Interval = interval;
            lblComment.Visible = false;
            txtComment.Visible = false;
            Control editor = (Control)Editor;
            editor.Dock = DockStyle.Top;
            Controls.Add(editor);
            editor.BringToFront();
            Height += editor.Height - txtComment.Height - lblComment.Height;
        }

        /// <summary>
        /// The editor saves while the dialog is still shown, then the grid's copy takes the new
        /// name, colour and comment.
        /// </summary>
        protected override bool SaveData()
        {
            if (!base.SaveData() || !Editor.SaveData())
                return false;
            Data.UserName = Interval.UserName;
            Data.Comment = Interval.Comment;
            Data.BackColor = ((ISourceInfo)Interval.MetaData).BackgroundColor;
            return true;
        }
    }
}
