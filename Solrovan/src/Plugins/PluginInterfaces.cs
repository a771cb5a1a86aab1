using Solrovan.Events;

namespace Solrovan.Plugins
{
    /// <summary>
    /// What the host hands every plugin. UniqueId is the plugin's placement and type name, and
    /// serves as its event endpoint name.
    /// </summary>
    public interface IPluginSite
    {
        string UniqueId { get; }
    }

    /// <summary>
    /// A plugin is created with its parameterless constructor, then SetSite, ProcessConfig per
    /// configuration line, ConfigFinished, and Shutdown once at the end.
    /// </summary>
    public interface IBasePlugin
    {
        void SetSite(IPluginSite site);
        void Shutdown();
    }

    /// <summary>
    /// strings[0] is the key and the rest are its values. False means the line was refused.
    /// </summary>
    public interface IConfigMember
    {
        bool ProcessConfig(string[] strings);
    }

    public interface IConfigPart
    {
        void ConfigFinished();
    }

    /// <summary>
    /// A plugin that shows a window inside the host's window.
    /// </summary>
    public interface IWindowPlugin
    {
        bool CreateChildWnd(object parent_window);
        void SetWindowPosSize(int x, int y, int cx, int cy);
        bool CanDestroyWindow();
        void DestroyWindow();
    }

    /// <summary>
    /// Marks a plugin that is itself the window it shows.
    /// </summary>
    public interface IWindow
    {
    }

    public enum SettingsScope
    {
        ByUser
    }

    /// <summary>
    /// A site that keeps settings for its plugin between runs.
    /// </summary>
    public interface IPluginSitePersist
    {
        IValueContainer GetSettingsNode(SettingsScope scope);
    }
}
