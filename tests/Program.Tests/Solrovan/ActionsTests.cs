/*
 * Tests action blocks. A block is a list of operations that call named methods with constant,
 * variable or default parameters, run in order, continue or stop on errors, and survive XML save
 * and load. The tests also cover the grid editor and the parameter form that edit blocks. Methods
 * supplies three methods and a Count variable, and Block makes Log("news") followed by Add(2,
 * Count). Each test calls Bind with the methods before Execute. Execute returns one result for
 * each operation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solrovan.Actions;
using Solrovan.Base;
using Solrovan.Conditions;
using Solrovan.Serialization;
using Xunit;

namespace Program.Tests.Solrovan
{
    public class ActionsTests
    {
        private static ActionData Methods(int count)
        {
            ActionData data = new ActionData();
            // Log returns its Text, Add returns A + B as ints, and Fail always throws; Execute
            // collects these return values.
            data.AddOperationMethod("Log", p => p["Text"]);
            data.AddOperationMethod("Add", p => (int)p["A"] + (int)p["B"]);
            data.AddOperationMethod("Fail", p => { throw new InvalidOperationException("failed"); });
            ConditionsCheckSource variables = new ConditionsCheckSource();
            // Add's B reads Count, so Add returns 2 + count: 5 for 3, 3 for 1 and 42 for 40.
            variables.VarTable["Count"] = count;
            data.EnvironmentVariables = variables;
            return data;
        }

        private static ActionOperation Operation(string id, params KeyValuePair<string, MethodParam>[] parameters)
        {
            // No display name is given. The parameters become a dictionary, so a repeated key
            // throws.
            return new ActionOperation(id, null, parameters.ToDictionary(p => p.Key, p => p.Value));
        }

        private static KeyValuePair<string, MethodParam> Param(string key, MethodParam param)
        {
            return new KeyValuePair<string, MethodParam>(key, param);
        }

        private static ActionBlock Block()
        {
            ActionBlock block = new ActionBlock { ID = "Block", DisplayName = "Block" };
            block.AppendOperation(Operation("Log", Param("Text", new MethodParam((object)"news"))));
            // The string constructor makes B refer to the variable Count, while the (object) casts
            // make constants; the save test reads Count back as EnvVariableID.
            block.AppendOperation(Operation("Add", Param("A", new MethodParam((object)2)), Param("B", new MethodParam("Count"))));
            return block;
        }

        private static MethodDescription Description(string name, params string[] parameters)
        {
            // Every described parameter defaults to 0.
            return new MethodDescription
            {
                Name = name,
                Displayed = name + " method",
                Parameters = parameters.Select(p => (IMethodParamDescription)new MethodParamDescription { Name = p, Displayed = p, DefaultValue = 0 }).ToList()
            };
        }

        /// <summary>The editor, shown in the form, on the block with the methods Log and Add.</summary>
        private static ActionEditor Editor(Form form, ActionBlock block)
        {
            ActionEditor editor = new ActionEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            // Only Log and Add are described, so a Fail operation gets no row in the editor.
            editor.MethodDescriptions = new List<MethodDescription> { Description("Log", "Text"), Description("Add", "A", "B") };
            editor.Action = block;
            return editor;
        }

        [Fact]
        public void ActionEditorMovesOperationsThenTheBlockExecutes()
        {
            ActionBlock block = Block();
            // An operation with no description has no row, so rows and operations differ in index.
            block.Operations.Insert(0, Operation("Fail"));
            using (Form form = new Form())
            {
                ActionEditor editor = Editor(form, block);
                DataGridView grid = editor.Controls.OfType<DataGridView>().First();
                // A click on a header does not sort: rows keep the operations' order.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Assert.Equal(new[] { "Log", "Add" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                editor.Controls.OfType<ToolStrip>().First().Items[0].PerformClick();
            }

            Assert.Equal(new[] { "Fail", "Add", "Log" }, block.Operations.Select(o => o.ID));
            // The moved operation carries its description's display name.
            Assert.Equal("Add method", block.Operations[1].DisplayName);
            block.Bind(Methods(3));
            // Fail yields null and the block goes on; Add gives 2 + 3 = 5 and Log gives news.
            Assert.Equal(new object[] { null, 5, "news" }, block.Execute(Methods(3)));
        }

        [Fact]
        public void ActionEditorAddsOperationsInItsNewRow()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (Form form = new Form())
                {
                    ActionEditor editor = Editor(form, new ActionBlock { ID = "Block", DisplayName = "Block" });
                    // Chosen as a user does: the cell made current, edited, its item chosen, committed.
                    DataGridView grid = editor.Controls.OfType<DataGridView>().First();
                    Action<int, int, string> choose = (row, column, item) =>
                    {
                        grid.CurrentCell = grid.Rows[row].Cells[column];
                        grid.BeginEdit(true);
                        ComboBox combo = (ComboBox)grid.EditingControl;
                        combo.SelectedIndex = combo.FindStringExact(item);
                        grid.EndEdit();
                    };
                    // An IfError chosen before the method is kept, and a row left without a method is removed.
                    choose(grid.NewRowIndex, 3, "Break");
                    choose(0, 0, "Add");
                    choose(grid.NewRowIndex, 3, "Continue");
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    grid.Rows[1].Selected = true;
                    // Delete goes through the grid's protected key handling, as a key press would,
                    // acting on the selected row 1.
                    typeof(DataGridView).GetMethod("ProcessDataGridViewKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
                    choose(grid.NewRowIndex, 0, "Log");
                    editor.Action.Save(file);

                    // Assigning Action again rebuilds the grid from the block just loaded.
                    editor.Action = ActionBlock.Load(file);
                    Assert.Equal(new[] { "Add|Break", "Log|Continue" },
                        grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].FormattedValue + "|" + r.Cells[3].FormattedValue));
                }
                // Loaded again after the form is gone, to check the file itself.
                ActionBlock loaded = ActionBlock.Load(file);
                Assert.Equal(new[] { "Add", "Log" }, loaded.Operations.Select(o => o.ID));
                Assert.Equal(new[] { EIfError.Break, EIfError.Continue }, loaded.Operations.Select(o => o.IfError).ToArray());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MethodParamsFormSetsVariablesAndTypedConstants()
        {
            SerDictionary<string, MethodParam> parameters = new SerDictionary<string, MethodParam>();
            parameters.Add("A", new MethodParam((object)2) { DefaultValue = 0 });
            parameters.Add("B", new MethodParam() { DefaultValue = 0, UsedDefaultValue = true });
            SerDictionary<string, VariableDescription> variables = new SerDictionary<string, VariableDescription>();
            variables.Add("Count", new VariableDescription(typeof(int)));

            using (frmMethodParams form = new frmMethodParams(parameters, variables))
            {
                form.Show();
                TableLayoutPanel rows = form.Controls.OfType<TableLayoutPanel>().First();
                Func<int, int, ComboBox> cell = (column, row) => (ComboBox)rows.GetControlFromPosition(column, row);
                Button ok = form.AcceptButton as Button;

                cell(1, 0).SelectedItem = "Variable";
                cell(2, 0).SelectedItem = "Count";
                cell(1, 1).SelectedItem = "Constant";
                cell(2, 1).Text = "7";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // SetData writes the form's choices back into the dictionary after OK.
                form.SetData(parameters);
            }

            Assert.Equal("Count", parameters["A"].EnvVariableID);
            Assert.Null(parameters["A"].ConstValue);
            Assert.False(parameters["B"].UsedDefaultValue);
            Assert.Equal(7, parameters["B"].ConstValue);
        }

        [Fact]
        public void ActionBlockSurvivesSaveAndLoad()
        {
            ActionBlock block = Block();
            // A parameter with no value, variable or default is written as an empty element.
            block.Operations[0].Params.Add("Empty", new MethodParam());
            block.Operations[0].Params.Add("Blank", new MethodParam((object)"") { DefaultValue = "" });
            block.Operations[0].Params.Add("Default", new MethodParam() { DefaultValue = 4, UsedDefaultValue = true });
            block.Operations[1].IfError = EIfError.Break;
            string file = Path.GetTempFileName();
            try
            {
                block.Save(file);
                ActionBlock loaded = ActionBlock.Load(file);

                Assert.Equal(new[] { "Text", "Empty", "Blank", "Default" }, loaded.Operations[0].Params.Keys);
                Assert.Equal(new object[] { "", "" }, new[] { loaded.Operations[0].Params["Blank"].ConstValue, loaded.Operations[0].Params["Blank"].DefaultValue });
                Assert.Equal(4, loaded.Operations[0].Params["Default"].DefaultValue);
                Assert.Equal("Count", loaded.Operations[1].Params["B"].EnvVariableID);
                Assert.Equal(EIfError.Break, loaded.Operations[1].IfError);
                // After loading, Log still returns news and Add reads Count 40, giving 2 + 40 =
                // 42.
                loaded.Bind(Methods(40));
                Assert.Equal(new object[] { "news", 42 }, loaded.Execute(Methods(40)));
                // A save that fails while serializing keeps the earlier saved file loadable.
                block.Operations[0].Params["Text"].ConstValue = "a\uD800b";
                Assert.ThrowsAny<InvalidOperationException>(() => block.Save(file));
                Assert.Equal("news", ActionBlock.Load(file).Operations[0].Params["Text"].ConstValue);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FailedOperationBreaksOnlyWhenItSaysSo()
        {
            ActionBlock block = Block();
            block.Operations.Insert(1, Operation("Fail"));
            block.Bind(Methods(1));
            List<string> failed = new List<string>();
            block.OnError += (s, e) => failed.Add(e.Operation.ID + ": " + e.ErrorException.Message);

            Assert.Equal(new object[] { "news", null, 3 }, block.Execute(Methods(1)));
            block.Operations[1].IfError = EIfError.Break;
            Assert.Equal(new object[] { "news", null, null }, block.Execute(Methods(1)));
            Assert.Equal(new[] { "Fail: failed", "Fail: failed" }, failed);
        }
    }
}
