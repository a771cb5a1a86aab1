using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MediaPlanner;
using MediaPlanner.ObjectModel;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;

namespace Program.Tests.MediaPlanner.Reports
{
    /// <summary>
    /// The reports, made through MediaPlannerControl's report commands (and the bill form) on the
    /// seeded test database: each dialog is filled as a user would, and the report's XML and
    /// output file are read back.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Runs the command on a started planner, filling and accepting each report dialog that
        /// it opens; returns the report's data (the XML saved beside the output file) after
        /// checking that the output file shows the text.
        /// </summary>
        private static XmlDocument MakeReport(Action<MediaPlannerControl> command, Action<Form> fill, string shownText)
        {
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            string folder = Path.Combine(Path.GetTempPath(), "mp-reports-" + Guid.NewGuid().ToString("N"));
            try
            {
                planner.Settings.ReportCatalog = folder;
                Run(() => command(planner), form =>
                {
                    fill(form);
                    Call(form, "acceptButton_Click", null, EventArgs.Empty);
                });
                string data = Assert.Single(Directory.GetFiles(folder, "*.xml"));
                string output = Assert.Single(Directory.GetFiles(folder).Where(f => f != data));
                Assert.Contains(shownText, File.ReadAllText(output));
                XmlDocument doc = new XmlDocument();
                doc.Load(data);
                return doc;
            }
            finally
            {
                host.Shutdown();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        private static XmlDocument MakeReport(string command, Action<Form> fill, string shownText)
        {
            return MakeReport(planner => Call(planner, command), fill, shownText);
        }

        private static void Select<T>(Form form, string comboBox, Func<T, bool> match)
        {
            ComboBox combo = Get<ComboBox>(form, comboBox);
            combo.SelectedItem = combo.Items.Cast<T>().First(match);
        }

        private static XmlNamespaceManager Tractt(XmlDocument doc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", "urn:www.tract.ru:solrovan2:report-template");
            return ns;
        }

        [Fact]
        public void ContractorBalanceGivesEachBillPaidLessSum()
        {
            XmlDocument data = MakeReport("ShowCovenanteeBalanceReport",
                form => Select<Covenantee>(form, "covenanteeComboBox", c => c.Name == "Contoso Foods"), "R-101");
            XmlNode bill = data.SelectSingleNode("/t:tract-data/report-data/t:item[accountNumber = 'R-101']", Tractt(data));
            Assert.Equal("Contoso Foods LLC", bill["juridicalPerson"].InnerText);
            Assert.Equal("Contoso breakfast", bill.SelectSingleNode("mediaplans/t:mp_item/mediaPlan", Tractt(data)).InnerText);
            Assert.Equal(60000m, decimal.Parse(bill["accountSum"].InnerText));
            Assert.Equal(35000m, decimal.Parse(bill["paymentsSum"].InnerText));
            Assert.Equal(-25000m, decimal.Parse(bill["balanceSum"].InnerText));
            Assert.Equal("Contoso Foods", data.SelectSingleNode("/t:tract-data/t:header/covenantee", Tractt(data)).InnerText);
        }

        [Fact]
        public void TechnicalReportCountsTheDaysReleasedPositionsWithTheSchedulesOwnMarks()
        {
            XmlDocument data = MakeReport("ShowTechnicalReport", form =>
            {
                Select<Network>(form, "networks\u0421omboBox", n => n.Name == "Radio Alpha");
                Select<Schedule>(form, "schedulesComboBox", s => s.Name == "Moscow 101.1");
                Get<ComboBox>(form, "showVersions").SelectedIndex = 1;
                Get<DateTimePicker>(form, "datePicker").Value = new DateTime(2027, 1, 11);
            }, "Northwind: spring prices");
            XmlNamespaceManager ns = Tractt(data);
            // Plan 1's three positions of the day in version 1: the morning one released, the noon
            // one not, the evening one released by the schedule's own mark (listed last).
            Assert.Equal(new[] { "True", "False", "True" }, data.SelectNodes("/t:tract-data/report-data/t:item/released", ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("2", data.SelectSingleNode("/t:tract-data/t:header/total-released", ns).InnerText);
            Assert.Equal("1", data.SelectSingleNode("/t:tract-data/t:header/total-not-released", ns).InnerText);
            Assert.Equal("Moscow 101.1", data.SelectSingleNode("/t:tract-data/t:header/schedule", ns).InnerText);
        }

        [Fact]
        public void GridOccupancyGivesOccupiedAndFreeSecondsOfEachBlock()
        {
            XmlDocument data = MakeReport("ShowScheduleReport", form =>
            {
                Select<Network>(form, "networks\u0421omboBox", n => n.Name == "Radio Alpha");
                Assert.Equal("Moscow 101.1", ((Schedule)Get<ComboBox>(form, "schedulesComboBox").SelectedItem).Name);
                Get<DateTimePicker>(form, "endDatePicker").Value = new DateTime(2027, 1, 13);
                Get<DateTimePicker>(form, "beginDatePicker").Value = new DateTime(2027, 1, 11);
                Get<CheckBox>(form, "freeSecondsInfoCheck").Checked = true;
            }, "150");
            XmlNamespaceManager ns = Tractt(data);
            // The first plan of the schedule, version 1: a 30 s spot in each 180 s block of the
            // 11th and 12th, none on the 13th.
            XmlNode morning = data.SelectSingleNode("/t:tract-data/report-data/t:row[cut_time = '08:00:00']", ns);
            Assert.Equal(new[] { "30", "30", "0" }, new[] { "day1", "day2", "day3" }.Select(d => morning[d].GetAttribute("occupied")));
            Assert.Equal(new[] { "150", "150", "180" }, new[] { "day1", "day2", "day3" }.Select(d => morning[d].GetAttribute("text")));
            Assert.Equal("180", morning["day1"].GetAttribute("duration"));
            Assert.Equal("2", morning["translation-count"].InnerText);
            Assert.Equal(3, data.SelectNodes("/t:tract-data/report-data/t:row[cut_time]", ns).Count);
            Assert.Equal("6", data.SelectSingleNode("/t:tract-data/t:header/released-count", ns).InnerText);
        }
    }
}
