/*
 * Tests report templates: saving and loading ReportData as XML, turning it into an RDLC report
 * definition, and the header editor and parameter picker that edit it. Template builds two
 * columns, one parameter and two header labels on a fixed page. Rdl renders a template with
 * RDLCReportGen and parses the result. Select and Values query the result in the report-definition
 * namespace. The editor tests reach private fields and protected mouse handlers through
 * reflection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Solrovan.Report;
using Solrovan.VisualDesign.Components;
using Solrovan.VisualDesign.Components;
using Xunit;

namespace Program.Tests.Report
{
    public class ReportTests
    {
        private static ReportData Template()
        {
            ReportData rd = new ReportData();
            rd.TableColumns.Add(new ReportDataColumn("Title", "String"));
            // Title keeps the default header text and width (2.5, as the load test shows); Start
            // gets its own caption and a width of 4.
            rd.TableColumns.Add(new ReportDataColumn("Start", "DateTime") { ReportColumnName = "Start time", Width = 4f });
            rd.TableParams.Add(new ReportDataParam("Channel", "String"));
            rd.Header = new DesignData();
            rd.Header.Labels.Add(new LevelMapLabel(120, 130, "Daily log", new Font("Arial", 14, FontStyle.Bold), Color.Navy));
            // The label's text is the parameter's expression, =Parameters!Channel.Value, so the
            // header shows the parameter's value.
            rd.Header.Labels.Add(new LevelMapLabel(120, 170, rd.TableParams[0].ToString(), new Font("Arial", 10), Color.Black));
            rd.PageBounds = new Rectangle(0, 0, 827, 1169);
            rd.PageMargins = new Margins(50, 50, 100, 100);
            return rd;
        }

        private static XmlNodeList Select(XmlDocument doc, string xpath)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // RDLC elements live in this default namespace, so XPath needs a prefix bound to it;
            // unprefixed names would match nothing.
            ns.AddNamespace("r", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");
            return doc.SelectNodes(xpath, ns);
        }

        private static string[] Values(XmlDocument doc, string xpath)
        {
            return Select(doc, xpath).Cast<XmlNode>().Select(n => n.InnerText).ToArray();
        }

        private static XmlDocument Rdl(ReportData rd)
        {
            // The generator takes a parameters table shaped from the template; one empty row is
            // added to fill it.
            System.Data.DataTable parms = rd.GetParamsEmptyTable();
            parms.Rows.Add(parms.NewRow());
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(new RDLCReportGen("Log", parms, rd).GetRdlcString());
            return doc;
        }

        [Fact]
        public void TemplateSavesAndLoadsWithColumnsParametersAndLabels()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                Assert.True(Template().Save(path, false));
                Assert.Throws<Exception>(() => Template().Save(path, false));
                ReportData rd = ReportData.Load(path);

                Assert.Equal(new[] { "Title|String|Title|2.5", "Start|DateTime|Start time|4" },
                    rd.TableColumns.Select(c => c.Name + "|" + c.TypeName + "|" + c.ReportColumnName + "|" + c.Width).ToArray());
                Assert.Equal("=Parameters!Channel.Value", rd.TableParams.Single().ToString());
                Assert.Same(rd, rd.Header.Parent);
                Assert.Null(rd.Footer);
                LevelMapLabel title = rd.Header.Labels[0];
                // The size is checked although Template never sets one; the editor test's corner
                // drag gives the same 150x26.
                Assert.Equal(new object[] { 120, 130, "Daily log", 14f, true, Color.Navy.ToArgb(), new Size(150, 26) },
                    new object[] { title.PosX, title.PosY, title.Text, title.FontSize, title.FontBold, title.FontColor.ToArgb(), title.Size });
                Assert.Equal(new Rectangle(0, 0, 827, 1169), rd.PageBounds);
                Assert.Equal(new Margins(50, 50, 100, 100), rd.PageMargins);
                // A template that another program holds open for reading still loads.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    Assert.NotNull(ReportData.Load(path));
            }
            finally
            {
                File.Delete(path);
            }
            // Loading a missing file returns null rather than throwing.
            Assert.Null(ReportData.Load(path));
        }

        [Fact]
        public void RdlHasTheColumnsParametersHeaderAndFooter()
        {
            ReportData rd = Template();
            rd.Footer = new DesignData();
            rd.Footer.Labels.Add(new LevelMapLabel(120, 1000, "Page end", new Font("Arial", 8), Color.Gray));
            rd.TableParams.Add(new ReportDataParam("Hour", "Int32"));

            XmlDocument doc = Rdl(rd);

            Assert.Equal(new[] { "Title", "Start" }, Values(doc, "//r:Field/r:DataField"));
            Assert.Equal(new[] { "Title", "Start time" }, Values(doc, "//r:Table/r:Header//r:Value"));
            Assert.Equal(new[] { "=Fields!Title.Value", "=Fields!Start.Value" }, Values(doc, "//r:Table/r:Details//r:Value"));
            Assert.Equal(new[] { "Channel String", "Hour Integer" }, Select(doc, "//r:ReportParameter").Cast<XmlElement>().Select(e => e.GetAttribute("Name") + " " + e["DataType"].InnerText).ToArray());
            Assert.Equal(new[] { "Daily log", "=Parameters!Channel.Value" }, Values(doc, "//r:PageHeader//r:Value"));
            Assert.Equal(new[] { "Page end" }, Values(doc, "//r:PageFooter//r:Value"));
            Assert.Equal("6.50cm", Values(doc, "//r:Table/r:Width").Single());
        }

        [Fact]
        public void RdlWithoutHeaderOrFooterHasEmptySections()
        {
            // With no header and no footer, both sections must still be written: the header with a
            // height of 0.00cm, and neither section holding a textbox.
            ReportData rd = Template();
            rd.Header = null;

            XmlDocument doc = Rdl(rd);

            Assert.Empty(Select(doc, "//r:PageHeader//r:Textbox"));
            Assert.Equal("0.00cm", Values(doc, "//r:PageHeader/r:Height").Single());
            Assert.Empty(Select(doc, "//r:PageFooter//r:Textbox"));
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name; GetField returns null for an unknown name,
            // and GetValue on null then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static void Mouse(Control control, string method, int x, int y)
        {
            // Calls a protected Control mouse handler directly, with the left button at (x, y),
            // without real input.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void HeaderEditorAddsMovesResizesAndDeletesALabel()
        {
            ReportData rd = new ReportData();
            rd.Header = new DesignData();
            using (ucReportHeaderEditor editor = new ucReportHeaderEditor())
            {
                editor.Data = rd.Header;
                Assert.NotNull(rd.PageMargins);
                Field<ToolStripButton>(editor, "tlsTextBox").PerformClick();
                LevelMapLabel label = rd.Header.Labels.Single();
                Assert.Equal(new Point(20, 20), new Point(label.PosX, label.PosY));

                Control surface = Field<VisDesign>(editor, "VDesign").DesignControl;
                Mouse(surface, "OnMouseDown", 30, 30);
                Mouse(surface, "OnMouseMove", 130, 80);
                Mouse(surface, "OnMouseUp", 130, 80);
                Assert.Equal(new Point(120, 70), new Point(label.PosX, label.PosY));
                Assert.Same(label, Field<PropertyGrid>(editor, "PropertyGrid").SelectedObject);

                Mouse(surface, "OnMouseDown", 270, 96);
                Mouse(surface, "OnMouseMove", 300, 106);
                Mouse(surface, "OnMouseUp", 300, 106);
                Assert.Equal(new Size(180, 36), label.Size);

                Field<ToolStripMenuItem>(editor, "cmnuObjectDelete").PerformClick();
                Assert.Empty(rd.Header.Labels);

                // Bottom positioning on a page shorter than the editor scrolls to the top.
                editor.Height = 218;
                // A page height of 100 is shorter than the editor's 218, so there is nothing to
                // scroll down to and the bar stays at 0.
                rd.PageBounds = new Rectangle(0, 0, 827, 100);
                editor.AutosetVerticalPosition(AutosetVPos.Bottom);
                Assert.Equal(0, Field<VScrollBar>(editor, "vScrollBar").Value);

                // Bottom positioning on a page shorter than the editor scrolls to the top.
                editor.Height = 218;
                rd.PageBounds = new Rectangle(0, 0, 827, 100);
                editor.AutosetVerticalPosition(AutosetVPos.Bottom);
                Assert.Equal(0, Field<VScrollBar>(editor, "vScrollBar").Value);
            }
        }

        /// <summary>
        /// Acts as both the type-descriptor context and the editor service. GetService returns this
        /// object for every type, and DropDownControl picks list entry 1, as a user would.
        /// </summary>
        private class EditorSite : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public IContainer Container { get { return null; } }
            public object Instance { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            public object GetService(Type serviceType) { return this; }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { ((ListBox)control).SelectedIndex = 1; }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
        }

        [Fact]
        public void TextFieldEditorPutsTheChosenParameterIntoTheText()
        {
            // The parameter list is set statically. Entry 1 of the drop-down is Date, so the old
            // text EditBox is replaced by Date's expression.
            TextFieldEditor.SetParametersDataList(new[] { new ReportDataParam("Channel", "String"), new ReportDataParam("Date", "DateTime") }.ToList());
            EditorSite site = new EditorSite();
            Assert.Equal("=Parameters!Date.Value", new TextFieldEditor().EditValue(site, site, "EditBox"));
        }
    }
}
