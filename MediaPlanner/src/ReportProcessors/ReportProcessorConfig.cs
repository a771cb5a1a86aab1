/*
 * Holds the report options (date range, switches for hiding empty cells and rows, discounts, one
 * month and roll info, a version number, file and template paths, report type and name) that
 * CreateReportThrow passes unchanged to the loaded processor's CreateReport.
 */
using System;
using MediaPlanner.ObjectModel;

namespace MediaPlanner.ReportProcessors
{
    public class ReportProcessorConfig
    {
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool HideEmptyCells { get; set; }
        public bool HideEmptyRows { get; set; }
        public bool ShowDiscounts { get; set; }
        public bool ShowOneMonthOnly { get; set; }
        public bool ShowRollInfo { get; set; }

        public int Version { get; set; }

        public string ReportFilePath { get; set; }
        public string TemplateFolder { get; set; }

        public ReportTypes ReportType { get; set; }
        public string ReportName { get; set; }
    }
}
