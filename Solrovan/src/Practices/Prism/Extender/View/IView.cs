namespace Solrovan.Practices.Prism.Extender.View
{
    /// <summary>
    /// A view that view models hand on, e.g. as the owner of the dialogs they open.
    /// </summary>
    public interface IView
    {
    }

    /// <summary>
    /// A window that a DialogValidatableViewModel drives.
    /// </summary>
    public interface IDialogWindow : IView
    {
    }
}
