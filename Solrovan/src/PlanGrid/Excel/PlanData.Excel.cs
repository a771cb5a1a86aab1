/*
 * Exports a plan to an Excel workbook through ClosedXML. The interactive overload asks for a file,
 * runs the writing overload on a worker thread behind a modal progress window, and reports any
 * exception afterwards on the UI thread. The writing overload walks days, then lines, then axes,
 * then intervals, posts progress to the window through BeginInvoke because it runs off the UI
 * thread, and checks the window's cancel flag before each line.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using Solrovan.Localization;
using Solrovan.PlanGrid.Excel;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    public partial class PlanData
    {
        /// <summary>
        /// Asks for an .xlsx file and writes the plan into it on a worker thread, while the
        /// progress window shows the days and lines done and can cancel.
        /// </summary>
        public void ExportToExcel(IWin32Window owner, string title)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = Getting.EO("Excel workbook (*.xlsx)|*.xlsx", "Книга Excel (*.xlsx)|*.xlsx");
            dlg.FileName = title + ".xlsx";
            if (dlg.ShowDialog(owner) != DialogResult.OK)
                return;

            using (frmToExcelProgress progress = new frmToExcelProgress())
            {
                Exception error = null;
                // Exceptions are caught here and handed back through error, because one thrown on
                // the worker thread would not reach this method.
                Thread worker = new Thread(() =>
                {
                    try
                    {
                        ExportToExcel(dlg.FileName, progress);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // Closing through BeginInvoke runs on the UI thread and ends ShowDialog,
                    // whether the export finished, failed or was cancelled.
                    progress.BeginInvoke(new MethodInvoker(progress.Close));
                });
                // Starting the worker only once the window is shown means its handle exists before
                // the worker calls BeginInvoke on it.
                progress.Shown += (s, e) => worker.Start();
                progress.ShowDialog(owner);
                // Join waits for the worker to end, so error is read only after the worker has set
                // it.
                worker.Join();
                if (error != null)
                    MessageBox.Show(owner, Getting.EO("Export to Excel failed: ", "Экспорт в Excel не удался: ") + error.Message,
                        Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes one row per interval: day, output, axis, begin, source and comment. The file is
        /// not written when the progress window is cancelled.
        /// </summary>
        public void ExportToExcel(string filename, frmToExcelProgress progress)
        {
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.Worksheets.Add("Plan");
                // Row 1 holds the plan name, row 2 the bold captions, and data starts at row 3.
                sheet.Cell(1, 1).Value = Name;
                string[] captions = {
                    Getting.EO("Day", "День"), Getting.EO("Output", "Выход"), Getting.EO("Axis", "Ось"),
                    Getting.EO("Begin", "Начало"), Getting.EO("Source", "Источник"), Getting.EO("Comment", "Комментарий") };
                for (int i = 0; i < captions.Length; i++)
                    sheet.Cell(2, i + 1).Value = captions[i];
                sheet.Row(2).Style.Font.Bold = true;

                int row = 3;
                int day_index = 0;
                progress.BeginInvoke(new MethodInvoker(() => progress.MaxProgress1 = Days.Count));
                foreach (PlanDayData day in Days.Values)
                {
                    // Dated days print as day.month with two digits each, so day 5 of month 3
                    // becomes 05.03; other day types use their block type's description.
                    string day_name = day.DayType == WeekDayEnum.DayOfMonth
                        ? String.Format("{0:D2}.{1:D2}", day.Day, day.Month)
                        : PlansByDay.GetEnumDayTypeDescription(WeekDayEnumToBlockType(day.DayType));
                    int line_index = 0;
                    progress.BeginInvoke(new MethodInvoker(() =>
                    {
                        progress.Info = day_name;
                        progress.Progress1 = day_index;
                        progress.MaxProgress2 = day.Lines.Count;
                    }));
                    foreach (LineData line in day.Lines.Values)
                    {
                        // Checked once per line, so a cancel takes effect after the current line's
                        // rows are written.
                        if (progress.IsCanceling)
                            return;
                        ILineObject line_object = (ILineObject)line.MetaData;
                        foreach (KeyValuePair<string, SortedList<TimeSpan, IntervalData>> axis in line.AxisData)
                        {
                            AxisInfo axis_info = line_object.TypeInfo.AxisInfo.Find(a => a.Type == axis.Key);
                            foreach (IntervalData interval in axis.Value.Values)
                            {
                                sheet.Cell(row, 1).Value = day_name;
                                sheet.Cell(row, 2).Value = line_object.UserName;
                                // When the line type has no AxisInfo for this axis key, the raw
                                // key is written instead of a user name.
                                sheet.Cell(row, 3).Value = axis_info == null ? axis.Key : axis_info.UserTypeName;
                                sheet.Cell(row, 4).Value = interval.Begin.ToString();
                                sheet.Cell(row, 5).Value = interval.UserName;
                                sheet.Cell(row, 6).Value = interval.Comment;
                                row++;
                            }
                        }
                        // The count is copied into done so each queued update shows the number for
                        // its own line and not a later one.
                        int done = ++line_index;
                        progress.BeginInvoke(new MethodInvoker(() => progress.Progress2 = done));
                    }
                    day_index++;
                }
                sheet.Columns().AdjustToContents();
                book.SaveAs(filename);
            }
        }
    }
}
