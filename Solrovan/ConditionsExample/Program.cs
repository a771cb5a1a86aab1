using System;
using System.IO;
using System.Windows.Forms;

namespace ConditionsExample
{
    static class Program
    {
        /// <summary>
        /// ConditionsExample [condition.xml [action.xml]]: the files default to condition.xml and
        /// action.xml beside the program.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Application.Run(new ExampleForm(args.Length > 0 ? args[0] : Path.Combine(folder, "condition.xml"),
                args.Length > 1 ? args[1] : Path.Combine(folder, "action.xml")));
        }
    }
}
