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
    /// reports' own sample of the test database (sql/12_reports.sql: the network Radio Report, from
    /// 1 March 2027): each dialog is filled as a user would, and the report's XML and output file
    /// are read back.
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
                form => Select<Covenantee>(form, "covenanteeComboBox", c => c.Name == "Fabrikam Reports"), "R-1201");
            XmlNamespaceManager ns = Tractt(data);
            XmlNode bill = data.SelectSingleNode("/t:tract-data/report-data/t:item[accountNumber = 'R-1201']", ns);
            Assert.Equal("Fabrikam Reports LLC", bill["juridicalPerson"].InnerText);
            Assert.Equal("Fabrikam A", bill.SelectSingleNode("mediaplans/t:mp_item/mediaPlan", ns).InnerText);
            // Billed 300, paid 100 and 50.
            Assert.Equal(300m, decimal.Parse(bill["accountSum"].InnerText));
            Assert.Equal(150m, decimal.Parse(bill["paymentsSum"].InnerText));
            Assert.Equal(-150m, decimal.Parse(bill["balanceSum"].InnerText));
            Assert.Equal("Fabrikam Reports", data.SelectSingleNode("/t:tract-data/t:header/covenantee", ns).InnerText);
        }

        [Fact]
        public void TechnicalReportCountsTheDaysReleasedPositionsWithTheSchedulesOwnMarks()
        {
            XmlDocument data = MakeReport("ShowTechnicalReport", form =>
            {
                Select<Network>(form, "networks\u0421omboBox", n => n.Name == "Radio Report");
                Get<ComboBox>(form, "showVersions").SelectedIndex = 1;
                Get<DateTimePicker>(form, "datePicker").Value = new DateTime(2027, 3, 1);
            }, "Fabrikam: twenty");
            XmlNamespaceManager ns = Tractt(data);
            // 1 March, version 1: the morning spot A released, the noon one not, the noon spot B
            // unmarked; the morning spot B has no mark of its own and the schedule's mark (which
            // comes last) says it was not released.
            Assert.Equal(new[] { "True", "False", "null", "False" }, data.SelectNodes("/t:tract-data/report-data/t:item/released", ns).Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("1", data.SelectSingleNode("/t:tract-data/t:header/total-released", ns).InnerText);
            Assert.Equal("2", data.SelectSingleNode("/t:tract-data/t:header/total-not-released", ns).InnerText);
            Assert.Equal("Report FM 100.0", data.SelectSingleNode("/t:tract-data/t:header/schedule", ns).InnerText);
        }

        [Fact]
        public void GridOccupancyGivesOccupiedAndFreeSecondsOfEachBlock()
        {
            XmlDocument data = MakeReport("ShowScheduleReport", form =>
            {
                Select<Network>(form, "networks\u0421omboBox", n => n.Name == "Radio Report");
                Assert.Equal("Report FM 100.0", ((Schedule)Get<ComboBox>(form, "schedulesComboBox").SelectedItem).Name);
                Get<DateTimePicker>(form, "endDatePicker").Value = new DateTime(2027, 3, 2);
                Get<DateTimePicker>(form, "beginDatePicker").Value = new DateTime(2027, 3, 1);
                Get<CheckBox>(form, "freeSecondsInfoCheck").Checked = true;
            }, "Report FM 100.0");
            XmlNamespaceManager ns = Tractt(data);
            // Every plan's spots, version 1: spots A (20 s) and B (10 s) in the 120 s morning block of
            // the 1st, A alone on the 2nd; both in the 20 s noon block of the 1st, which overflows.
            XmlNode morning = data.SelectSingleNode("/t:tract-data/report-data/t:row[cut_time = '08:00:00']", ns);
            Assert.Equal(new[] { "30", "20" }, new[] { "day1", "day2" }.Select(d => morning[d].GetAttribute("occupied")));
            Assert.Equal(new[] { "90", "100" }, new[] { "day1", "day2" }.Select(d => morning[d].GetAttribute("text")));
            Assert.Equal("120", morning["day1"].GetAttribute("duration"));
            XmlNode noon = data.SelectSingleNode("/t:tract-data/report-data/t:row[cut_time = '12:00:00']", ns);
            Assert.Equal("-10", noon["day1"].GetAttribute("text"));
            Assert.Equal("true", noon["day2"].GetAttribute("empty_block"));
            // The first plan (A) feeds the translations: its two positions in the morning, the bonus
            // one free, 20 s at 10 a second.
            Assert.Equal("2", morning["translation-count"].InnerText);
            Assert.Equal(200m, decimal.Parse(morning["total"].InnerText));
            Assert.Equal("3", data.SelectSingleNode("/t:tract-data/t:header/released-count", ns).InnerText);
        }

        [Fact]
        public void ExtendedReportListsEachDaysSpotsWithTheirTimesAndRecordings()
        {
            XmlDocument data = MakeReport("ShowExtendedReport", form =>
            {
                Select<Network>(form, "NetworksList", n => n.Name == "Radio Report");
                Get<DateTimePicker>(form, "endDatePicker").Value = new DateTime(2027, 3, 2);
                Get<DateTimePicker>(form, "beginDatePicker").Value = new DateTime(2027, 3, 1);
                // Fabrikam's responsible manager.
                Select<User>(form, "ManagersList", u => u.FullName == "Anna Admin");
            }, "fabrikam-20.wav");
            XmlNode schedule = data.SelectSingleNode("/report/schedule[name = 'Report FM 100.0']");
            Assert.Equal("report", schedule["user_name"].InnerText);
            Assert.Equal("Anna Admin", schedule["manager"].InnerText);
            // The morning block of the 1st: spot A (20 s) from 08:00:00, then B (10 s).
            XmlNodeList morning = schedule.SelectNodes("date[1]/mediaplan/spot[block_time = '08:00:00']");
            Assert.Equal(new[] { "08:00:00-08:00:20", "08:00:20-08:00:30" }, morning.Cast<XmlNode>().Select(s => s.SelectSingleNode("out_time/begin").InnerText + "-" + s.SelectSingleNode("out_time/end").InnerText));
            Assert.Equal(new[] { "fabrikam-20.wav", "fabrikam-10.wav" }, morning.Cast<XmlNode>().Select(s => s.SelectSingleNode("out_time/attach").InnerText));
            Assert.Equal("Voice", morning[0].SelectSingleNode("attributes/attribute/name").InnerText);
            // Spot A's exits in the period: three, one a bonus, one released.
            Assert.Equal(new[] { "3", "1", "1" }, new[] { "exit_count", "bonus_count", "exit_in_play_list" }.Select(n => morning[0][n].InnerText));
            // Plan A costs 1200, paid 150; paid by cash.
            XmlNode planA = schedule.SelectSingleNode("date[1]/mediaplan[name = 'Fabrikam A']");
            Assert.Equal("1050", planA.SelectSingleNode("cost/debt").InnerText);
            Assert.Equal("Cash", planA["payment_type"].InnerText);
        }

        [Fact]
        public void RequestOnAccountFromTheBillPricesEachSpotOfItsPlans()
        {
            XmlDocument data = MakeReport(planner =>
            {
                using (BillForm bill = new BillForm(planner, planner.DataAccessor.GetAccount(1201), planner))
                {
                    bill.Show();
                    Call(bill, "RequestOnAccountBtn_Click", null, EventArgs.Empty);
                }
            }, form => Assert.Equal("R-1201", ((Account)Get<ComboBox>(form, "accountsComboBox").SelectedItem).Number), "Voice-over");
            XmlNamespaceManager ns = Tractt(data);
            XmlNode header = data.SelectSingleNode("/t:tract-data/t:header", ns);
            // Bill R-1201: 300 for 3 spots, VAT 0.2, to Fabrikam Reports LLC with its details.
            Assert.Equal(100m, decimal.Parse(header["rollPrice"].InnerText));
            Assert.Equal(360m, decimal.Parse(header["TotalPriceWithVat"].InnerText));
            Assert.Equal("Fabrikam Reports LLC", header["contractor"].InnerText);
            Assert.Equal("INN 7701000012;", header["juridicalDetails"].InnerText);
            // Plan A's spot by the price list: 200 in the morning, 100 at noon, the bonus free; less
            // its 10 % discount.
            XmlNode spot = data.SelectSingleNode("/t:tract-data/report-data[@tableName = 'spotsInfo']/t:Spot[PlanNumber = '1']", ns);
            Assert.Equal(new[] { "3", "1" }, new[] { "Count", "BonusCount" }.Select(n => spot[n].InnerText));
            Assert.Equal(300m, decimal.Parse(spot["Cost"].InnerText));
            Assert.Equal(270m, decimal.Parse(spot["DiscountCost"].InnerText));
            Assert.Equal(360m, decimal.Parse(spot["CostWithVat"].InnerText));
            Assert.Equal(1000m, decimal.Parse(data.SelectSingleNode("/t:tract-data/report-data[@tableName = 'additionServiceInfo']/t:AccountService/ServiceCost", ns).InnerText));
        }

        [Fact]
        public void MediaPlanReportGivesThePlansGridAndItsCost()
        {
            XmlDocument data = MakeReport(planner =>
            {
                DataGridView plans = Get<DataGridView>(planner, "mediaPlansGrid");
                MediaPlannerControl.SetCurrentGridRow(plans, plans.Rows.Cast<DataGridViewRow>().First(r => ((MediaPlan)r.DataBoundItem).Id == 1201).Index);
                Call(planner, "ShowMediaPlanReport");
            }, form =>
            {
                Assert.Equal(1, Get<ComboBox>(form, "showVersions").SelectedIndex);
                Get<CheckBox>(form, "addRollInfoCheckBox").Checked = true;
                Get<CheckBox>(form, "viewEmptyRows").Checked = true;
            }, "Fabrikam: twenty");
            XmlNamespaceManager ns = Tractt(data);
            XmlNode header = data.SelectSingleNode("/t:tract-data/t:header", ns);
            // Plan A, version 1, 1 to 7 March: three positions, 200 + 100 (the bonus is free), less
            // its 10 % discount.
            Assert.Equal("3", header["total-count"].InnerText);
            Assert.Equal(300m, decimal.Parse(header["total-cost"].InnerText));
            Assert.Equal(270m, decimal.Parse(header["total-with-discount"].InnerText));
            XmlNode morning = data.SelectSingleNode("/t:tract-data/report-data[not(@tableName)]/t:row[time = '08:00:00']", ns);
            Assert.Equal(new[] { "1", "1", "0" }, new[] { "day1", "day2", "day3" }.Select(d => morning[d].InnerText));
            Assert.Equal(200m, decimal.Parse(morning["day1"].GetAttribute("cost")));
            // Empty rows are left out: the 19:00 news block has none of the plan's spots.
            Assert.Null(data.SelectSingleNode("/t:tract-data/report-data[not(@tableName)]/t:row[time = '19:00:00']", ns));
            Assert.Equal(new[] { "3", "1" }, new[] { "count", "bonus" }.Select(n => data.SelectSingleNode("/t:tract-data/report-data[@tableName = 'spots']/t:spot[number = '1']/" + n, ns).InnerText));
        }
    }
}
