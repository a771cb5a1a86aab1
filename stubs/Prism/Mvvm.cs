// Stand-in for the namespace of Prism's MVVM helpers (Microsoft.Practices.Prism.Mvvm): a part
// imports it and uses nothing from it.
namespace Microsoft.Practices.Prism.Mvvm
{
    internal static class NamespaceDoc
    {
    }
}
