/*
 * A test form for the Solrovan condition and action editors. Each editor sits on its own tab with
 * Load, Save and Check or Execute buttons, above a shared log. Both files are loaded at
 * construction, the condition first, because its variable table also becomes the action editor's
 * variable set and the rows of the value grid. Check and Execute first parse the grid's text
 * values into the shared ConditionsCheckSource. The condition reads that source directly, and the
 * actions reach it through ActionData's EnvironmentVariables. The Log and Add operations are
 * registered with ActionData and described to the editor under the same names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solrovan.Actions;
using Solrovan.Base;
using Solrovan.Conditions;
using Solrovan.Serialization;

namespace ConditionsExample
{
    /// <summary>
    /// Values of the example's enum variable.
    /// </summary>
    public enum PlayMode
    {
        Auto,
        Manual,
        Live
    }

    /// <summary>
    /// Opens the condition editor on one XML file and the action editor on another. The variable
    /// values in the grid are what Check compares and what the actions' variables read.
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly string ConditionFile;
        private readonly string ActionFile;
        private readonly ConditionEditor Conditions = new ConditionEditor { Dock = DockStyle.Fill };
        private readonly ActionEditor Actions = new ActionEditor { Dock = DockStyle.Fill };
        private readonly DataGridView Values = new DataGridView { Dock = DockStyle.Right, Width = 330, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly TextBox Log = new TextBox { Dock = DockStyle.Bottom, Height = 130, Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = true };
        private readonly ConditionsCheckSource Variables = new ConditionsCheckSource();
        private readonly ActionData Methods = new ActionData();

        public ExampleForm(string condition_file, string action_file)
        {
            ConditionFile = condition_file;
            ActionFile = action_file;
            Text = "Conditions and actions";
            Width = 1000;
            Height = 700;

            Values.Columns.Add("Variable", "Variable");
            Values.Columns.Add("Type", "Type");
            Values.Columns.Add("Value", "Value");
            // Only the Value column can be edited; the name and type come from the condition's
            // table.
            Values.Columns[0].ReadOnly = Values.Columns[1].ReadOnly = true;

            TabControl pages = new TabControl { Dock = DockStyle.Fill };
            pages.TabPages.Add(Page("Condition", Conditions, Values, Button("Load", LoadCondition), Button("Save", SaveCondition), Button("Check", CheckCondition)));
            pages.TabPages.Add(Page("Action", Actions, null, Button("Load", LoadAction), Button("Save", SaveAction), Button("Execute", ExecuteAction)));
            Controls.Add(pages);
            Controls.Add(Log);

            Methods.EnvironmentVariables = Variables;
            // Log returns its text, so that text also shows as the operation's result. Add unboxes
            // both parameters as int, so they must hold ints; for example, A = 2 and B = 3 give 5.
            Methods.AddOperationMethod("Log", p => { Write("Log: " + p["Text"]); return p["Text"]; });
            Methods.AddOperationMethod("Add", p => (int)p["A"] + (int)p["B"]);
            Actions.MethodDescriptions = new List<MethodDescription>
            {
                Method("Log", "Write a text to the log", Param("Text", "Text", "Hello")),
                Method("Add", "Add two numbers", Param("A", "First", 0), Param("B", "Second", 0))
            };

            LoadCondition();
            LoadAction();
        }

        #region Layout
        private static TabPage Page(string text, Control editor, Control side, params Button[] buttons)
        {
            TabPage page = new TabPage(text);
            // The bar is added last, so it is docked first and spans the top of the page; the side
            // grid then takes the right edge and the editor the rest.
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(buttons);
            page.Controls.Add(editor);
            if (side != null)
                page.Controls.Add(side);
            page.Controls.Add(bar);
            return page;
        }

        private static Button Button(string text, Action click)
        {
            Button button = new Button { Text = text };
            button.Click += (s, e) => click();
            return button;
        }

        private static MethodDescription Method(string name, string displayed, params IMethodParamDescription[] parameters)
        {
            return new MethodDescription { Name = name, Displayed = displayed, Parameters = new List<IMethodParamDescription>(parameters) };
        }

        private static IMethodParamDescription Param(string name, string displayed, object default_value)
        {
            return new MethodParamDescription { Name = name, Displayed = displayed, DefaultValue = default_value };
        }

        private void Write(string line)
        {
            Log.AppendText(line + Environment.NewLine);
        }
        #endregion

        #region Condition
        /// <summary>
        /// A missing file gives a new condition over the example's variables.
        /// </summary>
        private void LoadCondition()
        {
            Condition condition = Condition.Load(ConditionFile);
            if (condition == null)
            {
                Write("No condition in " + ConditionFile + ": a new one");
                condition = new Condition { Group = new ConditionGroup(), VarTypesTable = new SerDictionary<string, VariableDescription>() };
                // Each variable is named after its type's Name, so a new condition has the
                // variables String, Int32, UInt32, Int64, Single, Double, Boolean, DateTime and
                // PlayMode.
                foreach (Type type in new[] { typeof(string), typeof(int), typeof(uint), typeof(long), typeof(float), typeof(double), typeof(bool), typeof(DateTime), typeof(PlayMode) })
                    condition.VarTypesTable.Add(type.Name, new VariableDescription(type));
            }
            else
                Write("Loaded " + ConditionFile);
            Conditions.Condition = condition;
            Actions.EnvironmentsVariables = condition.VarTypesTable;
            // The values typed so far stay for the variables that the loaded condition also has.
            Dictionary<string, object> typed = new Dictionary<string, object>();
            // Rows are read before the grid is cleared, and only names still in the table get
            // their old text back.
            foreach (DataGridViewRow row in Values.Rows)
                typed[(string)row.Cells[0].Value] = row.Cells[2].Value;
            Values.Rows.Clear();
            foreach (KeyValuePair<string, VariableDescription> pair in condition.VarTypesTable)
            {
                object value;
                if (!typed.TryGetValue(pair.Key, out value))
                    value = pair.Value.Type.IsValueType ? Activator.CreateInstance(pair.Value.Type).ToString() : "";
                Values.Rows.Add(pair.Key, pair.Value.Type.Name, value);
            }
        }

        private void SaveCondition()
        {
            Conditions.Condition.Save(ConditionFile);
            Write("Saved " + ConditionFile);
        }

        /// <summary>
        /// Reads the values in the grid as their variables' types.
        /// </summary>
        private bool ReadValues()
        {
            // The table is cleared first, and reading stops at the first bad value, which is
            // logged; the table then holds only the values read before it.
            Variables.VarTable.Clear();
            foreach (DataGridViewRow row in Values.Rows)
            {
                string name = (string)row.Cells[0].Value;
                Type type = Conditions.Condition.VarTypesTable[name].Type;
                string text = Convert.ToString(row.Cells[2].Value);
                try
                {
                    // Enums are parsed by member name, case-sensitive, so Live works and live
                    // fails. Other types go through Convert.ChangeType with the current culture;
                    // for example, 12 becomes 12 for Int32.
                    Variables.VarTable[name] = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
                }
                catch (Exception ex)
                {
                    Write(string.Format("{0}: {1}", name, ex.Message));
                    return false;
                }
            }
            return true;
        }

        private void CheckCondition()
        {
            if (!ReadValues())
                return;
            bool error;
            // The log shows the result, the error flag, and whether the editor considers the
            // condition complete.
            bool result = Conditions.Condition.Check(Variables, out error);
            Write(string.Format("Check: {0}{1}{2}", result, error ? " (error)" : "", Conditions.IsCorrect ? "" : " (the condition is not complete)"));
        }
        #endregion

        #region Action
        private void LoadAction()
        {
            ActionBlock action = ActionBlock.Load(ActionFile);
            if (action == null)
            {
                Write("No action block in " + ActionFile + ": a new one");
                action = new ActionBlock { ID = "Example", DisplayName = "Example" };
            }
            else
                Write("Loaded " + ActionFile);
            Actions.Action = action;
        }

        private void SaveAction()
        {
            Actions.Action.Save(ActionFile);
            Write("Saved " + ActionFile);
        }

        private void ExecuteAction()
        {
            if (!ReadValues())
                return;
            ActionBlock action = Actions.Action;
            // The action is bound to the method table before each run, so any edits made since the
            // last run are included.
            action.Bind(Methods);
            // The error handler is attached only for this run, so repeated runs never stack
            // handlers.
            action.OnError += Action_OnError;
            object[] results = action.Execute(Methods);
            action.OnError -= Action_OnError;
            // Each results[i] is printed beside Operations[i], numbered from 1.
            for (int i = 0; i < results.Length; i++)
                Write(string.Format("{0}. {1} = {2}", i + 1, action.Operations[i], results[i]));
        }

        private void Action_OnError(object sender, ActionBlock.OnErrorEventArgs e)
        {
            Write(string.Format("{0} failed: {1}", e.Operation, e.ErrorException.Message));
        }
        #endregion
    }
}
