/*
 * Each parameter gets one row of three controls in tblParams: its name, a source combo and a value
 * combo, held in the parallel lists keys, sources and values by row index. The constructor clones
 * every parameter and shows it, and changing a source combo re-runs SetValueMode for that row. OK
 * runs ApplyRows, which parses the rows, writes them into the clones and closes the dialog only
 * when all rows pass. The caller then calls SetData to copy the clones out; on Cancel the caller's
 * parameters are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solrovan.Base;
using Solrovan.Serialization;

namespace Solrovan.Actions
{
    /// <summary>
    /// Edits the parameters of one operation: for each, its value is a typed constant, an
    /// environment variable or the default value. The edits are made on copies; OK checks them
    /// and SetData puts them into a parameter dictionary.
    /// </summary>
    public class frmMethodParams : Form
    {
        /// <summary>
        /// These strings are both the items of the source combo and the values that SelectedItem is
        /// compared with.
        /// </summary>
        private const string SourceConstant = "Constant";
        private const string SourceVariable = "Variable";
        private const string SourceDefault = "Default";

        /// <summary>
        /// Clones of the caller's parameters under the same keys; edits land here, not in the
        /// originals.
        /// </summary>
        private SerDictionary<string, MethodParam> parameters = new SerDictionary<string, MethodParam>();
        private SerDictionary<string, VariableDescription> envVars;
        /// <summary>
        /// Index i in keys, sources and values is row i of tblParams.
        /// </summary>
        private List<string> keys = new List<string>();
        private List<ComboBox> sources = new List<ComboBox>();
        private List<ComboBox> values = new List<ComboBox>();

        public frmMethodParams(SerDictionary<string, MethodParam> params_list, SerDictionary<string, VariableDescription> env_vars)
        {
            InitializeComponent();
            envVars = env_vars;
            foreach (KeyValuePair<string, MethodParam> pair in params_list)
            {
                parameters.Add(pair.Key, pair.Value.Clone());
                AddRow(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Puts the edited parameters into params_list under their keys.
        /// </summary>
        public void SetData(SerDictionary<string, MethodParam> params_list)
        {
            foreach (KeyValuePair<string, MethodParam> pair in parameters)
                params_list[pair.Key] = pair.Value;
        }

        /// <summary>
        /// Constants take the type of the default value, else of the current constant, else string.
        /// </summary>
        private static Type GetConstType(MethodParam param)
        {
            // E.g. a default of 5 makes the constant an Int32, so the text 7 parses to 7.
            if (param.DefaultValue != null)
                return param.DefaultValue.GetType();
            if (param.ConstValue != null)
                return param.ConstValue.GetType();
            return typeof(string);
        }

        private void AddRow(string key, MethodParam param)
        {
            // The row index is the count before the key is added, so the first parameter is row 0.
            int row = keys.Count;
            keys.Add(key);
            Label name = new Label();
            name.Text = param.DisplayName ?? key;
            name.AutoSize = true;
            name.Anchor = AnchorStyles.Left;
            ComboBox source = new ComboBox();
            source.DropDownStyle = ComboBoxStyle.DropDownList;
            source.Items.AddRange(new object[] { SourceConstant, SourceVariable, SourceDefault });
            source.Dock = DockStyle.Fill;
            ComboBox value = new ComboBox();
            value.Dock = DockStyle.Fill;
            sources.Add(source);
            values.Add(value);
            tblParams.RowCount = row + 1;
            tblParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tblParams.Controls.Add(name, 0, row);
            tblParams.Controls.Add(source, 1, row);
            tblParams.Controls.Add(value, 2, row);

            // The default wins over a variable, and a variable wins over a constant.
            if (param.UsedDefaultValue)
                source.SelectedItem = SourceDefault;
            else if (param.EnvVariableID != null)
                source.SelectedItem = SourceVariable;
            else
                source.SelectedItem = SourceConstant;
            SetValueMode(row);
            // The handler is attached after the first selection, so the setup above does not fire
            // it; SetValueMode is called directly instead.
            source.SelectedIndexChanged += new EventHandler(source_SelectedIndexChanged);
        }

        /// <summary>
        /// The value box lists the environment variables for a variable, takes free text for a
        /// constant and shows the default value, disabled, for the default.
        /// </summary>
        private void SetValueMode(int row)
        {
            MethodParam param = parameters[keys[row]];
            string source = (string)sources[row].SelectedItem;
            ComboBox value = values[row];
            // Items are cleared on every call, so switching modes never keeps the list of an
            // earlier mode.
            value.Items.Clear();
            value.Enabled = (source != SourceDefault);
            if (source == SourceVariable)
            {
                // DropDownList allows only the listed variable IDs; the constant and default modes
                // switch back to DropDown for free text.
                value.DropDownStyle = ComboBoxStyle.DropDownList;
                if (envVars != null)
                    foreach (string var_id in envVars.Keys)
                        value.Items.Add(var_id);
                value.SelectedItem = param.EnvVariableID;
                return;
            }
            value.DropDownStyle = ComboBoxStyle.DropDown;
            // The constant shown is the clone's last applied value, which changes only when
            // ApplyRows runs.
            object shown = (source == SourceDefault) ? param.DefaultValue : param.ConstValue;
            value.Text = (shown == null) ? string.Empty : shown.ToString();
        }

        /// <summary>
        /// Writes the rows into the copies; false, with a message, when a row is not valid.
        /// </summary>
        private bool ApplyRows()
        {
            // Rows are checked in order and the loop stops at the first bad one; the rows before
            // it are already written into the clones.
            for (int row = 0; row < keys.Count; row++)
            {
                MethodParam param = parameters[keys[row]];
                string source = (string)sources[row].SelectedItem;
                string text = values[row].Text;
                object const_value = null;
                if (source == SourceVariable && string.IsNullOrEmpty(text))
                {
                    MessageBox.Show(string.Format("Choose the variable of \"{0}\".", param.DisplayName ?? keys[row]), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (source == SourceConstant)
                {
                    Type type = GetConstType(param);
                    try
                    {
                        // Enum types accept a member name or number; other types go through
                        // Convert.ChangeType, e.g. 12 for Int32 becomes 12, while abc throws and
                        // shows the warning.
                        const_value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(string.Format("The value of \"{0}\" is not a {1}.", param.DisplayName ?? keys[row], type.Name), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // A default or variable row keeps no constant, since const_value stays null for
                // both.
                param.UsedDefaultValue = (source == SourceDefault);
                param.EnvVariableID = (source == SourceVariable) ? text : null;
                param.ConstValue = const_value;
            }
            return true;
        }

        private void source_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row is the position of the sender in sources.
            SetValueMode(sources.IndexOf((ComboBox)sender));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only when every row passed, so a bad row leaves the dialog open.
            if (ApplyRows())
                DialogResult = DialogResult.OK;
        }

        private TableLayoutPanel tblParams;
        private Panel panButtons;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.tblParams = new System.Windows.Forms.TableLayoutPanel();
            this.panButtons = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblParams
            // 
            this.tblParams.AutoSize = true;
            this.tblParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tblParams.ColumnCount = 3;
            this.tblParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tblParams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tblParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblParams.Name = "tblParams";
            this.tblParams.Padding = new System.Windows.Forms.Padding(4);
            this.tblParams.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(262, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(343, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnOK);
            this.panButtons.Controls.Add(this.btnCancel);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(426, 36);
            this.panButtons.TabIndex = 1;
            // 
            // frmMethodParams
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(426, 220);
            this.AutoScroll = true;
            this.Controls.Add(this.tblParams);
            this.Controls.Add(this.panButtons);
            this.MinimizeBox = false;
            this.Name = "frmMethodParams";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameters";
            this.panButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
