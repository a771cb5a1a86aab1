using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MediaPlanner;

namespace Program.Tests.MediaPlanner
{
    /// <summary>
    /// Starts the media planner plugin on the test database (mediaplanner_test, made fresh by
    /// test.sh), and works the modal forms it opens.
    /// </summary>
    public static class PlannerFixture
    {
        public static MediaPlannerControl Start(string user, out PluginHost host)
        {
            host = HostFixture.Start(@"
plugin MediaPlanner MediaPlanner.MediaPlannerControl,MediaPlanner
connection ""Host=localhost;Database=mediaplanner_test;Username=mediaplanner;Password=mediaplanner""
user " + user);
            MediaPlannerControl control = (MediaPlannerControl)host.Plugins[0].Plugin;
            Form window = new Form();
            control.CreateChildWnd(window);
            window.Show();
            return control;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Runs the command; each modal form that it opens goes to the handler, which must
        /// close it. Message boxes are answered Yes (or OK), and their texts are returned.
        /// </summary>
        public static List<string> Run(Action command, Action<Form> handler)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !seen.Add(form))
                        continue;
                    if (form.GetType().Name != "MessageBoxForm")
                    {
                        handler(form);
                        continue;
                    }
                    messages.Add(string.Join(" ", form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form))));
                    form.DialogResult = Buttons(form).Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
                }
            };
            timer.Start();
            try
            {
                command();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button button)
                    yield return button;
                foreach (Button inner in Buttons(child))
                    yield return inner;
            }
        }
    }
}
