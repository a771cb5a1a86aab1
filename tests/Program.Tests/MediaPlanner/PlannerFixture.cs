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
                // A message box is answered first: the form behind it may be waiting on it.
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList();
                List<Form> boxes = open.Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                foreach (Form form in boxes.Count > 0 ? boxes : open)
                {
                    seen.Add(form);
                    if (boxes.Count == 0)
                    {
                        handler(form);
                        continue;
                    }
                    messages.Add(Get<string>(form, "msgbox_text"));
                    MessageBoxButtons buttons = Get<MessageBoxButtons>(form, "msgbox_buttons");
                    form.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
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
    }
}
