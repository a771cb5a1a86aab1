using Solrovan.PlanGrid.RetranslationPlanGrid;

namespace Solrovan.ManagedPlugins.Plan
{
    /// <summary>
    /// An output of the switch: one line of the plan.
    /// </summary>
    public class SwitchLine : ILineData, ILineObject
    {
        public SwitchLine(SwitchPlanInfo plan_info, LineTypeInfo type_info)
        {
            TypeInfo = type_info;
        }

        public string OutputChannelId { get; set; }

        public string UID
        {
            get { return OutputChannelId; }
        }

        public string UserName { get; set; }
        public LineTypeInfo TypeInfo { get; }

        public SwitchLine Clone()
        {
            return (SwitchLine)MemberwiseClone();
        }

        /// <summary>
        /// A copy of the source (an input or a reserve template) that belongs to this line.
        /// </summary>
        public IMetaData CreateInterval(IMetaData source)
        {
            SwitchInterval interval = (SwitchInterval)((SwitchInterval)source).Clone();
            interval.ParentLine = this;
            return interval;
        }
    }
}
