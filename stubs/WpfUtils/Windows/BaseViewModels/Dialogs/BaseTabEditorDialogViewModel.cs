// Stand-in for WpfUtils' base view model of one tab of an editor dialog: the dialog that holds
// the tabs loads, checks and writes back each of them with its own.
namespace WpfUtils.Windows.BaseViewModels.Dialogs
{
    public abstract class BaseTabEditorDialogViewModel : BaseEditorDialogViewModel
    {
        protected BaseTabEditorDialogViewModel(string header)
        {
            Header = header;
        }

        public string Header { get; }

        public void Load()
        {
            ModelToViewModel();
        }

        public bool Check()
        {
            return CheckViewModel();
        }

        public bool Save()
        {
            return ViewModelToModel();
        }
    }
}
