/*
 * Holds a report's XML and XSLT templates and the parameter source that fills them. GenerateXml
 * collects the field names the XSLT declares and takes each value from the parameter source, or
 * from the user when the source returns null. It then passes those values, the XML template and
 * the source's tables to ReportHelper.Combine.
 */
using System.Xml;
using System.Collections.Generic;
using MediaPlanner.DataAccess;

namespace MediaPlanner.Reports
{
	public class Report
	{
		private XmlDocument xmlTemplate;
		private XmlDocument xsltTemplate;
		private IReportParams paramDataSource;

		public XmlDocument XMLTemplate
		{
			get { return xmlTemplate; }
			set { xmlTemplate = value; }
		}

		public XmlDocument XSLTTemplate
		{
			get { return xsltTemplate; }
			set { xsltTemplate = value; }
		}

		public IReportParams ParamDataSource
		{
			get { return paramDataSource; }
			set { paramDataSource = value; }
		}

        public string ReportName { get { return reportName; } }
        private string reportName = string.Empty;

		public Report()
		{
            
		}

		public Report(XmlDocument xmlT, XmlDocument xsltT, IReportParams paramSource, string reportName)
		{
			xmlTemplate = xmlT;
			xsltTemplate = xsltT;
			paramDataSource = paramSource;

		    this.reportName = reportName;
		}

        public Dictionary<string, XmlDocument> GenerateXml(MediaPlanDBAccessor dataAccessor)
		{
			XmlDocument xslt = xsltTemplate;
			Dictionary<string, string> vars = new Dictionary<string, string>();
			Dictionary<string, string> params_ = new Dictionary<string, string>();
			// Each collected key is later shown to the user together with its value, joined by " -
			// ".
			ReportHelper.GetVars(xslt.ChildNodes, "tractt:field", ref vars);
			foreach (KeyValuePair<string, string> var in vars)
			{
				string text = paramDataSource.GetValue(var.Key);
				// Only null triggers the prompt; an empty string from the source is used as is.
				if (text == null)
					params_[var.Key] = ReportHelper.GetByUser(var.Key + " - " + var.Value);
				else
					params_[var.Key] = text;
			}
			return ReportHelper.Combine(params_, xmlTemplate, paramDataSource.GetTable());
		}
	}
}
