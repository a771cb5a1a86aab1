/*
 * Builds report processor assemblies at run time with the CodeDom C# compiler and places them
 * under the processors directory. It then checks that ReportProcessorManager lists them and that
 * the planner runs one on the selected plan and refuses one with no processor. The directory is
 * deleted at the end, even when a check fails.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MediaPlanner;
using MediaPlanner.ObjectModel;
using MediaPlanner.ReportProcessors;
using MediaPlanner.ReportProcessors.Managers;
using Microsoft.CSharp;
using Xunit;
using static Program.Tests.MediaPlanner.PlannerFixture;

namespace Program.Tests.MediaPlanner.Reports
{
    /// <summary>
    /// The report processors: assemblies in their own folders of MpReportProcessors, beside the
    /// program, that ReportProcessorManager lists and runs. The test compiles one.
    /// </summary>
    public class ReportProcessorTests
    {
        /// <summary>
        /// Returns the plan's name, " v" and the config's version; the doubled quotes in the
        /// verbatim string are single quotes in the compiled source.
        /// </summary>
        private const string Source = @"
using System.Threading;
using MediaPlanner;
using MediaPlanner.ReportProcessors;
public class PlanNameProcessor : IReportProcessor
{
    public string CreateReport(IMediaPlannerComponent component, int mediaplanId, ReportProcessorConfig config, CancellationToken token)
    {
        return component.DataAccessor.GetMediaPlan(mediaplanId).Name + "" v"" + config.Version;
    }
}";

        /// <summary>
        /// Compiles source to folder/name/name.dll, referencing System and the assembly that
        /// defines IReportProcessor; a compile error fails the test and shows the compiler's
        /// output.
        /// </summary>
        private static void Compile(string folder, string name, string source)
        {
            Directory.CreateDirectory(Path.Combine(folder, name));
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", typeof(IReportProcessor).Assembly.Location },
                Path.Combine(folder, name, name + ".dll"));
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output));
        }

        [Fact]
        public void ProcessorsInTheirFolderAreListedAndRun()
        {
            string folder = ReportProcessorManager.GetProcessorsDirectory();
            Compile(folder, "PlanName", Source);
            // Compiles cleanly but holds no IReportProcessor type.
            Compile(folder, "Empty", "public class NotAProcessor { }");
            // A folder with no assembly, which the list must leave out.
            Directory.CreateDirectory(Path.Combine(folder, "NoAssembly"));
            PluginHost host;
            MediaPlannerControl planner = Start("admin", out host);
            try
            {
                // Folders with an assembly are listed by folder name, whether or not the assembly
                // holds a processor.
                Assert.Equal(new[] { "Empty", "PlanName" }, ReportProcessorManager.Instance.GetAvailableProcessors().OrderBy(n => n));
                ToolStripDropDownButton reports = Get<ToolStrip>(planner, "toolStrip").Items.OfType<ToolStripDropDownButton>().Single(b => b.Text == "Reports");
                Assert.Contains(reports.DropDownItems.Cast<ToolStripItem>(), item => item.Text == "PlanName");
                // The processor runs on the selected plan, in the plan's version (1: approved).
                DataGridView plans = Get<DataGridView>(planner, "mediaPlansGrid");
                // Plan 1201 is made the grid's current row, because the processor is given the
                // selected plan.
                MediaPlannerControl.SetCurrentGridRow(plans, plans.Rows.Cast<DataGridViewRow>().First(r => ((MediaPlan)r.DataBoundItem).Id == 1201).Index);
                // The result is the plan's name followed by " v1".
                Assert.Equal("Fabrikam A v1", Call(planner, "RunReportProcessor", "PlanName"));
                // An assembly without a processor is refused, and the user is told why.
                Assert.Contains("IReportProcessor", (string)Call(planner, "RunReportProcessor", "Empty"));
            }
            finally
            {
                host.Shutdown();
                // Deletes the compiled processors and their folders recursively, so later runs
                // start with an empty directory.
                Directory.Delete(folder, true);
            }
        }
    }
}
