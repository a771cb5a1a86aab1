using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Solrovan.Report
{
    /// <summary>
    /// TextField Editor Class
    /// </summary>
    /// <remarks>
    /// Display a drop-down parameter value selector in the location text dialogs
    /// </remarks>
    public class TextFieldEditor : UITypeEditor
    {
        /// <summary>
        /// Static, so every editor instance shares one list. SetParametersDataList must run first;
        /// until then EditValue returns the value unchanged.
        /// </summary>
        private static ListBox listParams;
        private static IWindowsFormsEditorService _editorService;
        private static bool _escKeyPressed;

        public TextFieldEditor()
        {
        }

        /// <summary>
        /// Each call builds a new list. Items display through ToString, which for a parameter is
        /// its "=Parameters!Name.Value" expression.
        /// </summary>
        public static void SetParametersDataList(List<ReportDataParam> parms)
        {
            listParams = new ListBox();
            listParams.BorderStyle = BorderStyle.None;
            listParams.Click += new EventHandler(ListParams_Click);
            listParams.PreviewKeyDown += new PreviewKeyDownEventHandler(ListParams_PreviewKeyDown);
            foreach (ReportDataParam parm in parms)
            {
                listParams.Items.Add(parm);
            }
        }

        /// <summary>
        /// Closing the drop-down ends the blocking DropDownControl call in EditValue.
        /// </summary>
        private static void ListParams_Click(object sender, EventArgs e)
        {
            if (_editorService != null)
            {
                _editorService.CloseDropDown();
            }
        }

        private static void ListParams_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // This flag lets EditValue treat Escape as cancel and keep the old text.
                _escKeyPressed = true;
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if ((context != null) && (provider != null) && (listParams != null))
            {
                _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (_editorService != null)
                {
                    _escKeyPressed = false;
                    listParams.SelectedIndex = -1;
                    // Blocks until the drop-down closes.
                    _editorService.DropDownControl(listParams);
                    if (_escKeyPressed == false)
                    {
                        // The list is shared, so its selection is cleared before each edit. Any close
                        // other than Escape returns the item selected in this edit, replacing the whole
                        // text.
                        ReportDataParam param = (ReportDataParam)GetDataObjectSelected(context);
                        if (param != null)
                        {
                            return param.ToString();
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Get the currently selected value of the dropdown.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private object GetDataObjectSelected(ITypeDescriptorContext context)
        {
            return listParams.SelectedItem;
        }
    }
}
