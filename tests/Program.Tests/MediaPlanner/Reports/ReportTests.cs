using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MediaPlanner;
using MediaPlanner.Forms;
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
                Select<Schedule>(form, "schedulesComboBox", s => s.Name == "St. Petersburg 98.6");
                Get<ComboBox>(form, "showVersions").SelectedIndex = 0;
                Get<DateTimePicker>(form, "datePicker").Value = new DateTime(2027, 1, 11);
            }, "Contoso: breakfast");
            XmlNamespaceManager ns = Tractt(data);
            // Plan 3's two positions of the day: the morning one released; the evening one has no
            // mark of its own, and the schedule's mark (which comes last) says it was not.
            Assert.Equal(new[] { "True", "False" }, data.SelectNodes("/t:tract-data/report-data/t:item/released", ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("1", data.SelectSingleNode("/t:tract-data/t:header/total-released", ns).InnerText);
            Assert.Equal("1", data.SelectSingleNode("/t:tract-data/t:header/total-not-released", ns).InnerText);
            Assert.Equal("St. Petersburg 98.6", data.SelectSingleNode("/t:tract-data/t:header/schedule", ns).InnerText);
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
            }, "135");
            XmlNamespaceManager ns = Tractt(data);
            // Every plan's spots of the schedule in version 1: in the 180 s morning block of the
            // 11th the federal 15 s spot and plan 1's 30 s one, on the 12th plan 1's alone, none on
            // the 13th; the evening block of the 11th is overbooked (seven 30 s spots and 15 s).
            XmlNode morning = data.SelectSingleNode("/t:tract-data/report-data/t:row[cut_time = '08:00:00']", ns);
            Assert.Equal(new[] { "45", "30", "0" }, new[] { "day1", "day2", "day3" }.Select(d => morning[d].GetAttribute("occupied")));
            Assert.Equal(new[] { "135", "150", "180" }, new[] { "day1", "day2", "day3" }.Select(d => morning[d].GetAttribute("text")));
            Assert.Equal("180", morning["day1"].GetAttribute("duration"));
            // The first plan of the schedule (the federal one) feeds the row's translations: one
            // 15 s sponsorship a show, at 2000 by the price list.
            Assert.Equal("1", morning["translation-count"].InnerText);
            Assert.Equal(2000m, decimal.Parse(morning["total"].InnerText));
            XmlNode evening = data.SelectSingleNode("/t:tract-data/report-data/t:row[cut_time = '18:00:00']", ns);
            Assert.Equal("-45", evening["day1"].GetAttribute("text"));
            // The news block of the 12th makes a row of its own, empty on the other days.
            XmlNode news = data.SelectSingleNode("/t:tract-data/report-data/t:row[cut_time = '09:00:00']", ns);
            Assert.Equal(new[] { "true", "false", "true" }, new[] { "day1", "day2", "day3" }.Select(d => news[d].GetAttribute("empty_block")));
            Assert.Equal("3", data.SelectSingleNode("/t:tract-data/t:header/released-count", ns).InnerText);
        }

        [Fact]
        public void ExtendedReportListsEachDaysSpotsWithTheirTimesAndRecordings()
        {
            XmlDocument data = MakeReport("ShowExtendedReport", form =>
            {
                Select<Network>(form, "NetworksList", n => n.Name == "Radio Alpha");
                TreeView schedules = Get<TreeView>(form, "SchedulesTree");
                schedules.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "St. Petersburg 98.6").Checked = false;
                Get<DateTimePicker>(form, "endDatePicker").Value = new DateTime(2027, 1, 12);
                Get<DateTimePicker>(form, "beginDatePicker").Value = new DateTime(2027, 1, 11);
                // Northwind's responsible manager.
                Select<User>(form, "ManagersList", u => u.FullName == "Anna Admin");
            }, "northwind.wav");
            XmlNode schedule = data.SelectSingleNode("/report/schedule[name = 'Moscow 101.1']");
            Assert.Equal("admin", schedule["user_name"].InnerText);
            Assert.Equal("Anna Admin", schedule["manager"].InnerText);
            // The morning block of the 11th: plan 1's 30 s spot, then the federal spot (or the local
            // one that the schedule replaces it with) right after it.
            XmlNodeList morning = schedule.SelectNodes("date[1]/mediaplan/spot[block_time = '08:00:00']");
            Assert.Equal(new[] { "08:00:00", "08:00:30" }, morning.Cast<XmlNode>().Select(s => s.SelectSingleNode("out_time/begin").InnerText));
            Assert.Equal("08:00:30", morning[0].SelectSingleNode("out_time/end").InnerText);
            Assert.Equal("003_MediaPlanner/sql/audio/northwind.wav", morning[0].SelectSingleNode("out_time/attach").InnerText);
            Assert.Equal("Voice", morning[0].SelectSingleNode("attributes/attribute/name").InnerText);
            XmlNode national = schedule.SelectSingleNode("date[1]/mediaplan[name = 'Northwind national']");
            Assert.Equal("30000", national.SelectSingleNode("cost/debt").InnerText);
        }

        [Fact]
        public void RequestOnAccountFromTheBillPricesEachSpotOfItsPlans()
        {
            XmlDocument data = MakeReport(planner =>
            {
                using (BillForm bill = new BillForm(planner, planner.DataAccessor.GetAccount(1), planner))
                {
                    bill.Show();
                    Call(bill, "RequestOnAccountBtn_Click", null, EventArgs.Empty);
                }
            }, form => Assert.Equal("1", ((Account)Get<ComboBox>(form, "accountsComboBox").SelectedItem).Number), "Spot production");
            XmlNamespaceManager ns = Tractt(data);
            XmlNode header = data.SelectSingleNode("/t:tract-data/t:header", ns);
            // Bill 1: 120000 for 6 spots, VAT 0.2, to Northwind Trading LLC with its details.
            Assert.Equal(20000m, decimal.Parse(header["rollPrice"].InnerText));
            Assert.Equal(144000m, decimal.Parse(header["TotalPriceWithVat"].InnerText));
            Assert.Equal("Northwind Trading LLC", header["contractor"].InnerText);
            Assert.Equal("INN 7701234567;Bank First Bank, BIC 044525000;", header["juridicalDetails"].InnerText);
            // Plan 1's 30 s spot in version 1 by the price list (50, 30 and 40 a second by the
            // hour; the bonus is free), a block each: 1500 + 900 + 1200 + 1500 + 900; less its 10 %.
            XmlNode spot = data.SelectSingleNode("/t:tract-data/report-data[@tableName = 'spotsInfo']/t:Spot[PlanNumber = '1']", ns);
            Assert.Equal(6000m, decimal.Parse(spot["Cost"].InnerText));
            Assert.Equal(5400m, decimal.Parse(spot["DiscountCost"].InnerText));
            Assert.Equal(7200m, decimal.Parse(spot["CostWithVat"].InnerText));
            Assert.Equal("1", spot["BonusCount"].InnerText);
            Assert.Equal(5000m, decimal.Parse(data.SelectSingleNode("/t:tract-data/report-data[@tableName = 'additionServiceInfo']/t:AccountService/ServiceCost", ns).InnerText));
        }

        [Fact]
        public void MediaPlanReportGivesThePlansGridAndItsCost()
        {
            XmlDocument data = MakeReport(planner =>
            {
                DataGridView plans = Get<DataGridView>(planner, "mediaPlansGrid");
                MediaPlannerControl.SetCurrentGridRow(plans, plans.Rows.Cast<DataGridViewRow>().First(r => ((MediaPlan)r.DataBoundItem).Id == 1).Index);
                Call(planner, "ShowMediaPlanReport");
            }, form =>
            {
                Assert.Equal(1, Get<ComboBox>(form, "showVersions").SelectedIndex);
                Get<CheckBox>(form, "addRollInfoCheckBox").Checked = true;
                Get<CheckBox>(form, "viewEmptyRows").Checked = true;
            }, "Northwind: spring sale");
            XmlNamespaceManager ns = Tractt(data);
            XmlNode header = data.SelectSingleNode("/t:tract-data/t:header", ns);
            // Plan 1, version 1, 11 to 17 January: 15 positions; the evening block of the 11th holds
            // seven of the 30 s spot (40 a second), the bonus one of the 12th is free.
            Assert.Equal("15", header["total-count"].InnerText);
            Assert.Equal(14400m, decimal.Parse(header["total-cost"].InnerText));
            Assert.Equal(12960m, decimal.Parse(header["total-with-discount"].InnerText));
            XmlNode evening = data.SelectSingleNode("/t:tract-data/report-data[not(@tableName)]/t:row[time = '18:00:00']", ns);
            Assert.Equal(new[] { "7", "1", "0", "1" }, new[] { "day1", "day2", "day3", "day4" }.Select(d => evening[d].InnerText));
            Assert.Equal(8400m, decimal.Parse(evening["day1"].GetAttribute("cost")));
            // Empty rows are left out: the 09:00 news block has none of the plan's spots.
            Assert.Null(data.SelectSingleNode("/t:tract-data/report-data[not(@tableName)]/t:row[time = '09:00:00']", ns));
            Assert.Equal("12", data.SelectSingleNode("/t:tract-data/report-data[@tableName = 'spots']/t:spot[number = '1']/count", ns).InnerText);
        }
    }
}
