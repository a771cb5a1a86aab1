using System;

namespace Solrovan.Plugins
{
    /// <summary>
    /// Names a plugin that this one needs, to be loaded before it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsFromAttribute : Attribute
    {
        public DependsFromAttribute(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>
    /// Names a site of the host that this action extender adds actions to ("MainMenu",
    /// "MainHotKeys"). The host loads the plugin there under the unique id
    /// "&lt;site&gt;.&lt;place&gt;-&lt;type full name&gt;", such as "MainMenu.Service-...", and asks it for its actions.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExtenderAttribute : Attribute
    {
        public ExtenderAttribute(string site)
        {
            Site = site;
        }

        public string Site { get; }
    }
}
