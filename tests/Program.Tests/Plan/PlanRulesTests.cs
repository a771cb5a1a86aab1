/*
 * Checks, without any window, the rules the plan jobs rest on. First, which day plan applies to a
 * date, in order of precedence from dated day to weekday to working or weekend days to all days,
 * taken from the latest active plan that has started. Second, how SwitchPlanInfo validates
 * intervals against the configured sources and outputs. Third, that a plan survives LoadPlan,
 * SavePlan and LoadPlan unchanged. Plan files are written by hand into a temp folder that belongs
 * to one test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solrovan.ManagedPlugins.Plan;
using Solrovan.PlanGrid;
using Solrovan.PlanGrid.RetranslationPlanGrid;
using Xunit;

namespace Program.Tests.Plan
{
    /// <summary>
    /// The rules under the plan jobs: which day plan applies to a date, interval validation,
    /// and the plan file's round trip.
    /// </summary>
    public class PlanRulesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder.
        /// </summary>
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "Program.Tests", Guid.NewGuid().ToString("N"));

        public PlanRulesTests()
        {
            Directory.CreateDirectory(Folder);
        }

        private static string Day(string type, string source, string extra = "")
        {
            // Day builds one day with a single line, out1, holding one input interval at 06:00
            // from the given source. The extra text adds attributes such as the day and month of a
            // dated day.
            return "<day type='" + type + "' " + extra + "><line uid='out1'><interval axis='input' begin='06:00:00' source='" + source + "'/></line></day>";
        }

        private string Write(string name, string active, string date, string days)
        {
            string file = Path.Combine(Folder, name + ".plan");
            // The plan element carries the name, the active flag and the start date as attributes,
            // with the day elements inside it.
            File.WriteAllText(file, "<plan name='" + name + "' active='" + active + "' date='" + date + "'>" + days + "</plan>");
            return file;
        }

        [Fact]
        public void DatedDayWinsOverWeekdayOverWorkingOrWeekendOverAllDays()
        {
            Write("Rules", "True", "2024-01-01T00:00:00",
                Day("AllDays", "studio1") + Day("Working", "studio1") + Day("Weekend", "studio1") +
                Day("Monday", "studio1") + Day("DayOfMonth", "studio1", "day='5' month='3'"));
            // Later takes over from its start date. Inactive starts earlier but is never chosen,
            // because it is not active.
            Write("Later", "True", "2024-06-01T00:00:00", Day("AllDays", "studio2"));
            Write("Inactive", "False", "2024-04-01T00:00:00", Day("AllDays", "studio2"));
            SwitchPlanInfo info = PlanConfig.Info(Folder);
            RetranslationPlanPreview preview = new RetranslationPlanPreview();
            string name, path;

            // Each date has a matching day type. The 4th is a Monday, and the 5th of month 3
            // matches the dated day, shown as Other. The 6th is a working day and the 10th a
            // Sunday. The Monday in April still comes from Rules, and a June date falls to the
            // AllDays day of Later.
            Dictionary<DateTime, DayType> expected = new Dictionary<DateTime, DayType>
            {
                { new DateTime(2024, 3, 4, 12, 0, 0), DayType.Monday },
                { new DateTime(2024, 3, 5, 12, 0, 0), DayType.Other },
                { new DateTime(2024, 3, 6, 12, 0, 0), DayType.Working },
                { new DateTime(2024, 3, 10, 12, 0, 0), DayType.Weekend },
                { new DateTime(2024, 4, 8, 12, 0, 0), DayType.Monday },
                { new DateTime(2024, 6, 3, 12, 0, 0), DayType.AllDays },
            };
            foreach (KeyValuePair<DateTime, DayType> day in expected)
            {
                preview.LoadPlanInView(day.Key, Folder, info, null, null, out name, out path);
                Assert.Equal(day.Value, preview.CurrentDayType);
                // Dates before June resolve to Rules, and later ones to Later.
                Assert.Equal(day.Key.Month < 6 ? "Rules" : "Later", name);
                if (day.Value == DayType.Other)
                    Assert.Equal(new[] { 5, 3 }, new[] { preview.CurrentDay, preview.CurrentMonth });
            }
        }

        [Fact]
        public void ValidationNamesKnownIntervalsAndRefusesOthers()
        {
            SwitchPlanInfo info = PlanConfig.Info(Folder);
            string message = null;

            SwitchInterval input = new SwitchInterval(null, null) { SourceId = "studio1" };
            Assert.True(info.Validate(input, ref message));
            // Validation also fills in the source's display name from the configuration.
            Assert.Equal("Studio 1", input.UserName);

            Assert.False(info.Validate(new SwitchInterval(null, null) { SourceId = "studio9" }, ref message));
            Assert.Equal("Unknown source channel identifier:studio9", message);
            // An interval with no source at all is refused as well.
            Assert.False(info.Validate(new SwitchInterval(null, null), ref message));

            // Without an output that has reserve, a reserve interval is refused, not a crash.
            Assert.False(PlanConfig.Info(Folder, false).Validate(new SwitchInterval(null, null) { Reserve = true }, ref message));

            // Opening a plan leaves out, and reports, what the description does not know.
            List<string> errors = new List<string>();
            PlanData plan = RetranslationPlan.LoadPlan(Write("Bad", "True", "2024-01-01T00:00:00",
                Day("Monday", "studio9") + "<day type='Tuesday'><line uid='out7'/></day>"), info, errors.Add);
            Assert.Equal(new[] { "Unknown source channel identifier:studio9", "Unknown output id:out7" }, errors);
            // The unknown interval is dropped, so Monday's out1 keeps an empty input axis. The
            // unknown line out7 is skipped.
            Assert.Empty(plan.Days[(int)DayType.Monday].Lines["out1"].AxisData["input"]);
        }

        [Fact]
        public void PlanFileRoundTrip()
        {
            SwitchPlanInfo info = PlanConfig.Info(Folder);
            string file = Write("Trip", "False", "2024-02-03T00:00:00",
                Day("Weekend", "studio2") + Day("DayOfMonth", "studio1", "day='31' month='12'") +
                "<day type='Sunday'><line uid='out1'><interval axis='reserve' begin='01:00:00' comment='night' source_name='Enable reserve' reserve='True'/></line></day>");
            PlanData plan = RetranslationPlan.LoadPlan(file, info, null);
            string copy = Path.Combine(Folder, "Copy.plan");
            RetranslationPlan.SavePlan(plan, copy);
            PlanData again = RetranslationPlan.LoadPlan(copy, info, null);

            // The whole plan is compared through its XML form, so any attribute lost in the round
            // trip fails the test.
            Assert.Equal(plan.PlanToXMLString(), again.PlanToXMLString());
            Assert.Equal(new DateTime(2024, 2, 3), again.Date);
            Assert.False(again.IsActive);
            // The keys keep the order of the file, and the dated day is keyed by PlanDay.GetDayID.
            Assert.Equal(new[] { (int)DayType.Weekend, (int)DayType.Sunday, PlanDay.GetDayID(31, 12) }, again.Days.Keys);
            IntervalData reserve = again.Days[(int)DayType.Sunday].Lines["out1"].AxisData["reserve"][new TimeSpan(1, 0, 0)];
            Assert.Equal("Enable reserve", reserve.UserName);
            Assert.Equal("night", reserve.Comment);
            // The file stores only the source id, so the display name must come from the
            // configuration on load.
            Assert.Equal("Studio 2", again.Days[(int)DayType.Weekend].Lines["out1"].AxisData["input"][new TimeSpan(6, 0, 0)].UserName);
        }
    }
}
