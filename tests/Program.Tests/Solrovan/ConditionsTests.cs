/*
 * Tests conditions. A Condition holds a table of typed variables and a tree of ConditionGroup and
 * ConditionExpression nodes, and each node is joined to the next by its NextOperation. Check
 * evaluates that tree against the values in a ConditionsCheckSource. The editor tests build and
 * rearrange the tree through ConditionEditor controls found by name, the other tests build it in
 * code or save and load it, and the last two test the string filter grammar of
 * PolishNotationCondition.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solrovan.Base;
using Solrovan.Conditions;
using Solrovan.Conditions.VariablesTypesComponents;
using Solrovan.Parser;
using Solrovan.Serialization;
using Xunit;

namespace Program.Tests.Solrovan
{
    /// <summary>
    /// An enum type for the Mode variable, so that enum comparisons are covered.
    /// </summary>
    public enum PlayMode { Auto, Manual, Live }

    public class ConditionsTests
    {
        /// <summary>
        /// One variable of each kind of comparison: int, string, enum and bool.
        /// </summary>
        private static SerDictionary<string, VariableDescription> Table()
        {
            SerDictionary<string, VariableDescription> table = new SerDictionary<string, VariableDescription>();
            table.Add("Count", new VariableDescription(typeof(int)));
            table.Add("Title", new VariableDescription(typeof(string)));
            table.Add("Mode", new VariableDescription(typeof(PlayMode)));
            table.Add("OnAir", new VariableDescription(typeof(bool)));
            return table;
        }

        private static ConditionExpression Exp(string var_name, CalcExpression calc, ELogicOperarions next)
        {
            return new ConditionExpression(calc) { VarName = var_name, NextOperation = next };
        }

        /// <summary>
        /// Fills every variable. A test removes one afterwards to check the missing value case.
        /// </summary>
        private static ConditionsCheckSource Values(int count, string title, PlayMode mode, bool on_air)
        {
            ConditionsCheckSource source = new ConditionsCheckSource();
            source.VarTable["Count"] = count;
            source.VarTable["Title"] = title;
            source.VarTable["Mode"] = mode;
            source.VarTable["OnAir"] = on_air;
            return source;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Searches only the group's direct children, so a nested group's header is not found by
        /// mistake.
        /// </summary>
        private static Control Header(GroupConditionEditor group)
        {
            return group.Controls.Find("panHeader", false).First();
        }

        private static Button Button(GroupConditionEditor group, string text)
        {
            return Header(group).Controls.OfType<Button>().First(b => b.Text == text);
        }

        /// <summary>
        /// The group's direct rows, in display order. Each one is a condition row or a nested
        /// GroupConditionEditor.
        /// </summary>
        private static Control[] Rows(GroupConditionEditor group)
        {
            return group.Controls.Find("tblNodes", false).First().Controls.Cast<Control>().ToArray();
        }

        /// <summary>The editor, shown in the form, on the condition.</summary>
        private static ConditionEditor Editor(Form form, Condition condition)
        {
            ConditionEditor editor = new ConditionEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            editor.Condition = condition;
            return editor;
        }

        [Fact]
        public void ConditionEditorBuildsGroupsWithTypedComparisons()
        {
            Condition condition = new Condition { VarTypesTable = Table(), Group = new ConditionGroup() };
            using (Form form = new Form())
            {
                ConditionEditor editor = Editor(form, condition);
                GroupConditionEditor root = Find<GroupConditionEditor>(editor, "GroupConditionEditor");

                // Row 0 becomes a condition and row 1 a nested group.
                Button(root, "Add condition").PerformClick();
                Button(root, "Add group").PerformClick();
                Control count = Rows(root)[0];
                Find<ComboBox>(count, "cmbVariables").SelectedItem = "Count";
                Find<ComboBox>(count, "cmbOperator").SelectedItem = ">";
                Find<NumericUpDown>(count, "numValue").Value = 5;

                GroupConditionEditor group = (GroupConditionEditor)Rows(root)[1];
                Button(group, "Add condition").PerformClick();
                Button(group, "Add condition").PerformClick();
                Control mode = Rows(group)[0], on_air = Rows(group)[1];
                Find<ComboBox>(mode, "cmbVariables").SelectedItem = "Mode";
                // Once Mode is chosen, the value combo holds PlayMode values, and the expression
                // built for it is an EnumCalcExpression.
                Find<ComboBox>(mode, "cmbValue").SelectedItem = PlayMode.Live;
                Find<ComboBox>(mode, "cmbLogicNext").SelectedItem = ELogicOperarions.Or;
                Find<ComboBox>(on_air, "cmbVariables").SelectedItem = "OnAir";
                Find<ComboBox>(on_air, "cmbValue").SelectedItem = true;

                // Count > 5 And (Mode = Live Or OnAir = True)
                Assert.True(editor.IsCorrect);
                // Count is joined with And to the group that follows it, and the last node ends
                // with None.
                Assert.Equal(new[] { ELogicOperarions.And, ELogicOperarions.None }, condition.Group.Nodes.Select(n => n.NextOperation).ToArray());
                Assert.IsType<EnumCalcExpression>(((ConditionExpression)((ConditionGroup)condition.Group.Nodes[1]).Nodes[0]).Calc);
                // 7 > 5 with Live is true. 3 fails Count > 5. Auto with OnAir false fails the
                // group.
                Assert.True(condition.Check(Values(7, "", PlayMode.Live, false)));
                Assert.False(condition.Check(Values(3, "", PlayMode.Live, false)));
                Assert.False(condition.Check(Values(7, "", PlayMode.Auto, false)));

                // With Or chosen, the group moves up: the moved rows swap their operators, so the first joins with Or.
                Find<ComboBox>(count, "cmbLogicNext").SelectedItem = ELogicOperarions.Or;
                Find<Button>(Header(group), "btnUp").PerformClick();
                Assert.IsType<ConditionGroup>(condition.Group.Nodes[0]);
                Assert.Equal(new[] { ELogicOperarions.Or, ELogicOperarions.None }, condition.Group.Nodes.Select(n => n.NextOperation).ToArray());
                // Now the group is joined with Or, so Live alone is enough even with Count at 3.
                Assert.True(condition.Check(Values(3, "", PlayMode.Live, false)));

                // Removing the last row leaves the group last, with None, and its up button disabled.
                Find<Button>(count, "btnRemove").PerformClick();
                Assert.Single(condition.Group.Nodes);
                Assert.Equal(ELogicOperarions.None, condition.Group.Nodes[0].NextOperation);
                // The group is now the only node, so it cannot move up.
                Assert.False(Find<Button>(Header(group), "btnUp").Enabled);
            }
        }

        [Fact]
        public void NumberTypedOverTheValueIsCheckedAndSaved()
        {
            Condition condition = new Condition { VarTypesTable = Table(), Group = new ConditionGroup() };
            string file = Path.GetTempFileName();
            try
            {
                using (Form form = new Form())
                {
                    GroupConditionEditor root = Find<GroupConditionEditor>(Editor(form, condition), "GroupConditionEditor");
                    Button(root, "Add condition").PerformClick();
                    Control count = Rows(root)[0];
                    Find<ComboBox>(count, "cmbVariables").SelectedItem = "Count";
                    Find<ComboBox>(count, "cmbOperator").SelectedItem = ">";

                    // 8 typed over the selected 0, then the focus leaves the box.
                    NumericUpDown number = Find<NumericUpDown>(count, "numValue");
                    // Focus moves to the NumericUpDown first, then its inner TextBox is typed
                    // over, as a user would.
                    number.Focus();
                    TextBox text = number.Controls.OfType<TextBox>().First();
                    text.SelectAll();
                    text.SelectedText = "8";
                    // Moving the focus away makes the NumericUpDown parse the typed text, so the
                    // condition holds 8 when the form closes.
                    Find<ComboBox>(count, "cmbOperator").Focus();
                }
                // The comparison is Count > 8, so 7 fails and 9 passes.
                Assert.False(condition.Check(Values(7, "", PlayMode.Auto, false)));
                Assert.True(condition.Check(Values(9, "", PlayMode.Auto, false)));
                condition.Save(file);
                // The saved file holds the typed 8, not the value 0 that was selected before.
                Assert.Contains("<ComparisonValue>8</ComparisonValue>", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CheckFollowsTheVariables()
        {
            // Builds (Count > 5 And Title matches "news|sport") Or OnAir = true.
            ConditionGroup inner = new ConditionGroup { NextOperation = ELogicOperarions.Or };
            inner.Add(Exp("Count", new IntegerCalcExpression { Operator = ">", ComparisonValue = 5 }, ELogicOperarions.And));
            inner.Add(Exp("Title", new StringCalcExpression { LogicalExpression = "news|sport" }, ELogicOperarions.None));
            Condition condition = new Condition { VarTypesTable = Table(), Group = new ConditionGroup() };
            condition.Group.Add(inner);
            condition.Group.Add(Exp("OnAir", new BooleanCalcExpression { ComparisonValue = true }, ELogicOperarions.None));

            bool error;
            // "Evening News" matches "news" regardless of case, and 7 > 5, so the inner group is
            // true.
            Assert.True(condition.Check(Values(7, "Evening News", PlayMode.Auto, false), out error));
            Assert.False(error);
            // "Weather" fails the inner group and OnAir is false, so the result is false.
            Assert.False(condition.Check(Values(7, "Weather", PlayMode.Auto, false)));
            // OnAir alone makes the result true through the Or, even though Count is 1.
            Assert.True(condition.Check(Values(1, "Weather", PlayMode.Auto, true)));

            // A variable with no value is an error and the result is false.
            ConditionsCheckSource missing = Values(7, "news", PlayMode.Auto, true);
            // Only Count is removed, so the error comes from that one missing value.
            missing.VarTable.Remove("Count");
            Assert.False(condition.Check(missing, out error));
            Assert.True(error);

            // A row whose variable was never chosen has no comparison: an error, not an exception.
            condition.Group.Add(new ConditionExpression());
            Assert.False(condition.Check(Values(7, "news", PlayMode.Auto, true), out error));
            Assert.True(error);
        }

        [Fact]
        public void ConditionSurvivesSaveAndLoad()
        {
            Condition condition = new Condition { VarTypesTable = Table(), Group = new ConditionGroup() };
            // Builds Mode = Live And Title does not match "weather".
            condition.Group.Add(Exp("Mode", new EnumCalcExpression { ComparisonValue = PlayMode.Live }, ELogicOperarions.And));
            condition.Group.Add(Exp("Title", new StringCalcExpression { Operator = "Not", LogicalExpression = "weather" }, ELogicOperarions.None));
            string file = Path.GetTempFileName();
            try
            {
                condition.Save(file);
                Condition loaded = Condition.Load(file);

                // The enum type of the variable survives the file, which the comparison below
                // depends on.
                Assert.Equal(typeof(PlayMode), loaded.VarTypesTable["Mode"].Type);
                Assert.True(loaded.Check(Values(0, "News", PlayMode.Live, false)));
                Assert.False(loaded.Check(Values(0, "News", PlayMode.Auto, false)));
                // "Weather" is matched despite the case difference, so Not makes that row false.
                Assert.False(loaded.Check(Values(0, "Weather", PlayMode.Live, false)));
                ((EnumCalcExpression)((ConditionExpression)loaded.Group.Nodes[0]).Calc).Operator = "<>";
                // With <> the comparison is inverted, so Auto now passes.
                Assert.True(loaded.Check(Values(0, "News", PlayMode.Auto, false)));

                // A row whose variable left the table opens without a calc; choosing another variable rebuilds it.
                loaded.VarTypesTable.Remove("Title");
                using (Form form = new Form())
                {
                    ConditionEditor editor = Editor(form, loaded);
                    Control title = Rows(Find<GroupConditionEditor>(editor, "GroupConditionEditor"))[1];
                    // The Title row opened without a calc, and the editor reports the condition as
                    // not correct.
                    Assert.Null(((ConditionExpression)loaded.Group.Nodes[1]).Calc);
                    Assert.False(editor.IsCorrect);
                    Find<ComboBox>(title, "cmbVariables").SelectedItem = "Count";
                    // Choosing Count rebuilds the row with a number box, and the condition becomes
                    // correct again.
                    Assert.NotNull(Find<NumericUpDown>(title, "numValue"));
                    Assert.True(editor.IsCorrect);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The cases show + counting as true and - as false, with &amp; binding tighter than |. For
        /// example "+|-&amp;-" reads as + | (- &amp; -), which is true, while "(+|-)&amp;-" is
        /// false. An empty expression is False, and an unbalanced parenthesis or a null expression
        /// gives Error.
        /// </summary>
        [Theory]
        [InlineData("+|-&-", StringFilterResult.True)]
        [InlineData("(+|-)&-", StringFilterResult.False)]
        [InlineData("(+&(+|-)&)&", StringFilterResult.True)]
        [InlineData("(()&-)|", StringFilterResult.False)]
        [InlineData("", StringFilterResult.False)]
        [InlineData("(+", StringFilterResult.Error)]
        [InlineData("+)", StringFilterResult.Error)]
        [InlineData(null, StringFilterResult.Error)]
        public void PolishNotationOfCheckTokens(string expression, StringFilterResult expected)
        {
            Assert.Equal(expected, new PolishNotationCondition(expression).ExpResult(string.Empty));
        }

        /// <summary>
        /// The filter reads as (news And not weather) Or (sport And live). "Evening NEWS" matches
        /// news regardless of case. "news of the weather" is blocked by -weather. "sport" alone
        /// lacks live.
        /// </summary>
        [Theory]
        [InlineData("Evening NEWS", StringFilterResult.True)]
        [InlineData("news of the weather", StringFilterResult.False)]
        [InlineData("sport live", StringFilterResult.True)]
        [InlineData("sport", StringFilterResult.False)]
        public void PolishNotationOfWords(string input, StringFilterResult expected)
        {
            // Words side by side join with And, which binds tighter than Or.
            Assert.Equal(expected, new PolishNotationCondition("news -weather | sport live").ExpResult(input));
        }
    }
}
