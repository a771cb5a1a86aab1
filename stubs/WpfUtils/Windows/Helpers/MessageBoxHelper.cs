// Stand-in for WpfUtils' MessageBoxHelper: asks a yes/no question and runs the action on "Yes".
using System;
using System.Windows;

namespace WpfUtils.Windows.Helpers
{
    public static class MessageBoxHelper
    {
        /// <summary>
        /// Puts the question to the user and tells whether the answer was "Yes". A message box by
        /// default; where WPF cannot show one (tests under Mono) the caller answers instead.
        /// </summary>
        public static Func<string, bool> Ask { get; set; } = AskWithMessageBox;

        public static void AskToExecuteAction(string question, Action onYes)
        {
            if (Ask(question))
            {
                onYes();
            }
        }

        private static bool AskWithMessageBox(string question)
        {
            return MessageBox.Show(question, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
    }
}
