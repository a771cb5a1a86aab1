using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.Forms;
using MediaPlanner.ObjectModel;
using MediaPlanner.StepTariffingGrid;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;
using static Program.Tests.MediaPlanner.PriceLists.PriceListTests;

namespace Program.Tests.MediaPlanner.PriceLists
{
    /// <summary>
    /// The rules behind the price lists: the bonus limit, the discount limits, a duration step's
    /// range and ratio, and how a spot is priced.
    /// </summary>
    public class PriceListRulesTests
    {
        [Fact]
        public void BonusLimitIsACountOrAShareOfTheSpots()
        {
            Dictionary<string, bool> accepted = new Dictionary<string, bool>();
            Session(planner =>
            {
                using (TariffScaleForm form = new TariffScaleForm(new TariffScale(2, planner.DataAccessor), planner))
                {
                    form.Show();
                    TextBox box = Get<TextBox>(form, "maxBonusSpotsTextBox");
                    foreach (string value in new[] { "15", "15%", "", "1%5", "-3" })
                    {
                        box.Text = value;
                        CancelEventArgs e = new CancelEventArgs();
                        Call(form, "maxBonusSpotsTextBox_Validating", box, e);
                        accepted[value] = !e.Cancel;
                    }
                }
                return 0;
            });
            Assert.Equal(new[] { true, true, true, false, false },
                new[] { "15", "15%", "", "1%5", "-3" }.Select(v => accepted[v]));
        }

        [Fact]
        public void DiscountLiesIn0To100WithItsDefaultInsideAndUnderTheListsMaximum()
        {
            MethodInfo check = typeof(TariffScaleForm).GetMethod("OnCheckDiscountValue", BindingFlags.NonPublic | BindingFlags.Static);
            Func<double, double, double, bool> valid = (min, def, max) =>
            {
                bool result = false;
                Run(() => result = (bool)check.Invoke(null, new object[] { new DiscountValue { MinValue = min, DefaultValue = def, MaxValue = max } }), form => { });
                return result;
            };
            Assert.True(valid(0, 5, 10));
            Assert.False(valid(-1, 0, 10));
            Assert.False(valid(0, 5, 120));
            Assert.False(valid(10, 10, 5));
            Assert.False(valid(0, 15, 10));

            // The list's maximum may not be under the largest default of the discounts it counts
            // (price list 2: volume 5; the bonus's 100 is not counted).
            List<bool> passes = new List<bool>();
            Session(planner => Run(() =>
            {
                using (TariffScaleForm form = new TariffScaleForm(new TariffScale(2, planner.DataAccessor), planner))
                {
                    form.Show();
                    foreach (string maximum in new[] { "4", "5" })
                    {
                        Get<TextBox>(form, "maxDiscountRateTextBox").Text = maximum;
                        passes.Add((bool)Call(form, "ValidatedPercentRate"));
                    }
                }
            }, form => { }));
            Assert.Equal(new[] { false, true }, passes);
        }

        [Fact]
        public void StepKeepsWithinItsNeighboursIsLongEnoughAndHasARatio()
        {
            Func<short, short, decimal, bool> accepted = (from, to, ratio) =>
            {
                using (TariffingItemForm form = new TariffingItemForm(10, 100, 5))
                {
                    form.PeriodFrom = from;
                    form.PeriodTo = to;
                    form.Ratio = ratio;
                    Run(() => Call(form, "OkButton_Click", null, EventArgs.Empty), box => { });
                    return form.DialogResult == DialogResult.OK;
                }
            };
            Assert.True(accepted(10, 100, 1.2m));
            Assert.False(accepted(9, 50, 1m));
            Assert.False(accepted(20, 101, 1m));
            Assert.False(accepted(20, 24, 1m));
            Assert.False(accepted(20, 50, 0m));
        }

        [Fact]
        public void SpotIsPricedBySecondShowOrStepOfTheListInForce()
        {
            decimal[] costs = Session(planner =>
            {
                // Plan 1 is in the first schedule, which no list is mapped to.
                Tariffication tariffication = new Tariffication(planner) { MediaPlan = planner.DataAccessor.GetMediaPlan(1) };
                SpotShowType sponsorship = planner.SpotShowTypes.Single(t => t.Name == "Sponsorship");
                Func<DateTime, int, SpotShowType, int, bool, decimal> cost = (day, hour, type, duration, bonus) => tariffication.GetSpotCost(
                    new GridBlock { Date = day, DayOffset = TimeSpan.FromHours(hour) },
                    new ReferenceSet<Phonogram>.ReferenceItem(new Phonogram { Type = type, Duration = duration }, 1, new PositionAttribute { Bonus = bonus }, 0));
                DateTime january = new DateTime(2027, 1, 11);
                return new[]
                {
                    // The network's default list: a spot (of no kind: the first) by the second, dearer in the morning.
                    cost(january, 8, null, 30, false), cost(january, 12, null, 30, false),
                    cost(january, 8, null, 30, true),
                    // A sponsorship by the show, at its duration step's ratio (0.6 up to 10 s, 1 up to 30 s, then 1.5).
                    cost(january, 8, sponsorship, 5, false), cost(january, 8, sponsorship, 40, false),
                    // In 2025 the list then in force prices a spot by the show.
                    cost(new DateTime(2025, 6, 1), 8, null, 30, false)
                };
            });
            Assert.Equal(new[] { 1500m, 900m, 0m, 1200m, 3000m, 900m }, costs);
        }
    }
}
