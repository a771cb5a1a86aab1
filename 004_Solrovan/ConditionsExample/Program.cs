using System;
using System.Windows.Forms;

namespace ConditionsExample
{
    static class Program
    {
        /// <summary>
        /// ConditionsExample [condition.xml [action.xml]]: the files default to condition.xml and
        /// action.xml in the current folder.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm(args.Length > 0 ? args[0] : "condition.xml", args.Length > 1 ? args[1] : "action.xml"));
        }
    }
}
