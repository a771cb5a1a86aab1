/*
 * Collects rows, header values and named XML templates, then GetXml writes them into one new
 * document. The root tract-data element gets three children in this order: report-data with one
 * item element per row, header with one element per key, and templates. Each template's root
 * element is deep-copied inside an element named by its key.
 */
using System.Collections.Generic;
using System.Xml;

namespace MediaPlanner.Reports
{
	public class ReportBuilder
	{
		private const string tracctNamespace = "urn:www.tract.ru:solrovan2:report-template";
		private const string tracctPrefix = "tractt";
		private readonly List<Dictionary<string, string>> data;
		private readonly Dictionary<string, string> headers;
		private readonly Dictionary<string, XmlDocument> templates;
		
		public ReportBuilder()
		{
			data = new List<Dictionary<string, string>>();
			headers = new Dictionary<string, string>();
			templates = new Dictionary<string, XmlDocument>();
		}

		/// <summary>
		/// Rows keep their add order and may repeat. Headers and templates use the key indexer, so
		/// a repeated key replaces the earlier value.
		/// </summary>
		public void AddData(Dictionary<string, string> item)
		{
			data.Add(item);
		}

		public void AddHeader(string key, string value)
		{
			headers[key] = value;
		}

		public void AddTemplate(string name, XmlDocument template)
		{
			templates[name] = template;
		}

		public XmlDocument GetXml()
		{
			XmlDocument doc = new XmlDocument();
			var rootNode = doc.CreateElement(tracctPrefix, "tract-data", tracctNamespace);
			var itemsNode = doc.CreateElement("report-data");
			itemsNode.Prefix = tracctPrefix;
			var headerNode = doc.CreateElement(tracctPrefix, "header", tracctNamespace);
			headerNode.Prefix = tracctPrefix;
			var templatesNode = doc.CreateElement(tracctPrefix, "templates", tracctNamespace);
			templatesNode.Prefix = tracctPrefix;
			foreach (var item in data)
			{
				var itemNode = doc.CreateElement("item");
				foreach (var key in item.Keys)
				{
					// Each dictionary key becomes an element name, so keys must be valid XML names
					// or CreateElement throws.
					var fieldNode = doc.CreateElement(key);
					fieldNode.AppendChild(doc.CreateTextNode(item[key]));
					itemNode.AppendChild(fieldNode);
				}
				itemsNode.AppendChild(itemNode);
			}
			foreach (var key in headers.Keys)
			{
				var prmNode = doc.CreateElement(key);
				prmNode.AppendChild(doc.CreateTextNode(headers[key]));
				headerNode.AppendChild(prmNode);
			}
			foreach (var key in templates.Keys)
			{
				var template = templates[key];
				// ImportNode copies the template's whole tree into this document and leaves the
				// source document unchanged.
				var node = doc.ImportNode(template.DocumentElement, true);
				var tempNode = doc.CreateElement(key);
				tempNode.AppendChild(node);
				templatesNode.AppendChild(tempNode);
			}
			rootNode.AppendChild(itemsNode);
			rootNode.AppendChild(headerNode);
			rootNode.AppendChild(templatesNode);
			doc.AppendChild(rootNode);
			return doc;
		}
	}
}
