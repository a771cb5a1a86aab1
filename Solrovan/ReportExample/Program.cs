/*
 * Runs a small desktop example of the report template flow. Main builds the full paths, makes a
 * two-row playlist table, and either loads the template file or builds a new template from the
 * table's columns. ExampleForm shows one designer for the header and one for the footer, both
 * bound to the same template object, so edits go straight into it. Saving, reloading and RDL
 * output all happen in SaveAndWrite, which runs once when the form is first shown and again from
 * the toolbar button.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Solrovan.Report;
using Solrovan.VisualDesign.Components;

namespace Solrovan.ReportExample
{
    /// <summary>
    /// Opens the header and footer designer on a report template, saves the template, loads it
    /// back and writes the RDL for a small table. A missing template is made from the table.
    /// Usage: ReportExample.exe [template.xml [report.rdl]]
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread to be a single-threaded apartment, so Main keeps this
        /// attribute.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string templatePath = Path.GetFullPath(args.Length > 0 ? args[0] : "report-template.xml");
            // Without a second argument the RDL goes next to the template with the extension
            // swapped, e.g. report-template.xml gives report-template.rdl in the same folder.
            string rdlPath = Path.GetFullPath(args.Length > 1 ? args[1] : Path.ChangeExtension(templatePath, ".rdl"));
            DataTable table = PlaylistTable();
            // Only the load branch can yield null, because NewTemplate always returns a new
            // object, so the check below guards a template file that did not load.
            ReportData template = File.Exists(templatePath) ? ReportData.Load(templatePath) : NewTemplate(table);
            if (template == null)
            {
                Console.Error.WriteLine("Cannot load the template " + templatePath);
                return;
            }
            // Visual styles are switched on before any control is created, so the form's controls
            // use them.
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm(template, table, templatePath, rdlPath));
        }

        static DataTable PlaylistTable()
        {
            DataTable table = new DataTable("Playlist");
            table.Columns.Add("Time", typeof(DateTime));
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Artist", typeof(string));
            // The rows are at 18:00 and 18:06 today, since 0.1 hour is six minutes; the values
            // follow the column order Time, Title, Artist.
            table.Rows.Add(DateTime.Today.AddHours(18), "Morning Song", "The Band");
            table.Rows.Add(DateTime.Today.AddHours(18.1), "Evening News", "Studio");
            return table;
        }

        /// <summary>
        /// One column per table column, the parameters Channel and Date, a title and the channel
        /// in the header, the date in the footer.
        /// </summary>
        static ReportData NewTemplate(DataTable table)
        {
            ReportData rd = new ReportData();
            foreach (DataColumn column in table.Columns)
                rd.TableColumns.Add(new ReportDataColumn(column.ColumnName, column.DataType.Name));
            rd.TableParams.Add(new ReportDataParam("Channel", "String"));
            rd.TableParams.Add(new ReportDataParam("Date", "DateTime"));
            rd.Header = new DesignData(rd);
            rd.Header.Labels.Add(new LevelMapLabel(110, 110, "Playlist report", new Font("Arial", 16, FontStyle.Bold), Color.Navy));
            // TableParams[0] is Channel and TableParams[1] is Date only because of the order of
            // the Add calls above; each label shows that parameter's ToString text.
            rd.Header.Labels.Add(new LevelMapLabel(110, 150, rd.TableParams[0].ToString(), new Font("Arial", 11), Color.Black));
            rd.Footer = new DesignData(rd);
            rd.Footer.Labels.Add(new LevelMapLabel(110, 1030, rd.TableParams[1].ToString(), new Font("Arial", 9), Color.Gray));
            return rd;
        }
    }

    class ExampleForm : Form
    {
        readonly ReportData template;
        readonly DataTable table;
        readonly string templatePath;
        readonly string rdlPath;
        /// <summary>
        /// Kept as a field, unlike the header editor, because the Shown handler uses it.
        /// </summary>
        readonly ucReportHeaderEditor footerEditor = new ucReportHeaderEditor();
        readonly ToolStripStatusLabel status = new ToolStripStatusLabel();

        public ExampleForm(ReportData template, DataTable table, string templatePath, string rdlPath)
        {
            this.template = template;
            this.table = table;
            this.templatePath = templatePath;
            this.rdlPath = rdlPath;
            Text = "Report template " + templatePath;
            Size = new Size(1000, 760);
            // This is a static call, so the parameter list goes to TextFieldEditor as a whole, not
            // to one editor instance.
            TextFieldEditor.SetParametersDataList(template.TableParams);

            ucReportHeaderEditor headerEditor = new ucReportHeaderEditor();
            headerEditor.Dock = DockStyle.Fill;
            headerEditor.Data = template.Header;
            footerEditor.Dock = DockStyle.Fill;
            footerEditor.Data = template.Footer;
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add("Header");
            tabs.TabPages.Add("Footer");
            tabs.TabPages[0].Controls.Add(headerEditor);
            tabs.TabPages[1].Controls.Add(footerEditor);

            ToolStrip tools = new ToolStrip();
            tools.Items.Add("Save template and write RDL", null, delegate { SaveAndWrite(); });
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(status);
            // The Fill control is added first, so it is docked last and takes only the space the
            // tool and status strips leave.
            Controls.Add(tabs);
            Controls.Add(tools);
            Controls.Add(statusStrip);
            Shown += delegate
            {
                // The footer is moved to the bottom only when the template has one; the template
                // is then saved and the RDL written at once.
                if (template.Footer != null) footerEditor.AutosetVerticalPosition(AutosetVPos.Bottom);
                SaveAndWrite();
            };
        }

        /// <summary>
        /// Saves the template, checks that it loads back the same by saving the loaded copy, and
        /// writes the RDL of the loaded copy for the table, with one row of parameters.
        /// </summary>
        void SaveAndWrite()
        {
            if (!template.Save(templatePath, true))
            {
                status.Text = "Cannot save " + templatePath;
                return;
            }
            ReportData loaded = ReportData.Load(templatePath);
            string copyPath = templatePath + ".reloaded";
            // This short-circuits: the files are compared only when the load worked and the copy
            // saved; the copy sits beside the template, e.g. report-template.xml.reloaded.
            bool same = loaded != null && loaded.Save(copyPath, true) && File.ReadAllText(copyPath) == File.ReadAllText(templatePath);
            // File.Delete does not throw for a missing file, so this also runs when no copy was
            // written.
            File.Delete(copyPath);
            if (loaded == null)
            {
                status.Text = "Cannot load " + templatePath;
                return;
            }
            DataTable parms = loaded.GetParamsEmptyTable();
            // An empty new row gives the generator one row of parameter values.
            parms.Rows.Add(parms.NewRow());
            new RDLCReportGen(table.TableName, parms, loaded).GenerateRdlcFile(rdlPath);
            status.Text = string.Format("Saved {0} ({1}); RDL written to {2}", templatePath,
                same ? "reloads the same" : "reloads DIFFERENT", rdlPath);
            Console.WriteLine(status.Text);
        }
    }
}
