/*
 * Builds the host window from the plugins a PluginHost has loaded. Every plugin gets a catalogue
 * row. Action extenders add their actions to the Service menu once, at construction. Window
 * plugins get their own tab page and follow its size. On closing, every window plugin is asked
 * first, and only if none refuses are all windows destroyed and the host shut down.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Solrovan.Actions;
using Solrovan.Plugins;

namespace Program
{
    /// <summary>
    /// The host's one window: a catalogue of the loaded plugins, and a page for each window plugin.
    /// Its Service menu holds the actions of the action extenders.
    /// </summary>
    public class MainForm : Form
    {
        private readonly PluginHost Host;
        private readonly TabControl Pages = new TabControl { Dock = DockStyle.Fill };

        public MainForm(PluginHost host)
        {
            Host = host;
            Text = "Program";
            Width = 1000;
            Height = 700;
            // Pages, docked Fill, is added before the menu strip because WinForms docks
            // later-added controls first; the strip takes the top and the pages fill the rest.
            Controls.Add(Pages);
            ToolStripMenuItem service = new ToolStripMenuItem("Service");
            Controls.Add(new MenuStrip { Items = { service } });

            ListView catalogue = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            catalogue.Columns.Add("Id", 250);
            catalogue.Columns.Add("Name", 200);
            catalogue.Columns.Add("Description", 500);
            TabPage cataloguePage = new TabPage("Plugins");
            cataloguePage.Controls.Add(catalogue);
            Pages.TabPages.Add(cataloguePage);

            foreach (PluginHost.LoadedPlugin loaded in host.Plugins)
            {
                AttributeCollection attributes = TypeDescriptor.GetAttributes(loaded.Plugin);
                // For a missing attribute, the AttributeCollection indexer returns the attribute
                // type's default, whose DisplayName is empty, so the type name is used instead.
                string name = ((DisplayNameAttribute)attributes[typeof(DisplayNameAttribute)]).DisplayName;
                if (string.IsNullOrEmpty(name))
                    name = loaded.Plugin.GetType().Name;
                catalogue.Items.Add(new ListViewItem(new[] { loaded.Site.UniqueId, name,
                    ((DescriptionAttribute)attributes[typeof(DescriptionAttribute)]).Description }));

                // GetActionsFor is called with null, once per extender; each menu item's handler
                // runs its own action, and an action without text is shown by its ID.
                if (loaded.Plugin is IActionExtender extender)
                    foreach (IAction action in extender.GetActionsFor(null))
                        service.DropDownItems.Add(string.IsNullOrEmpty(action.Text) ? action.ID : action.Text, action.Image, (s, e) => action.Execute());

                if (loaded.Plugin is IWindowPlugin window)
                {
                    TabPage page = new TabPage(name);
                    Pages.TabPages.Add(page);
                    // If CreateChildWnd returns false, the empty page stays but is never sized.
                    if (window.CreateChildWnd(page))
                    {
                        // The page is sized now and on every resize, always from origin 0,0 to its
                        // client size.
                        page.Resize += (s, e) => window.SetWindowPosSize(0, 0, page.ClientSize.Width, page.ClientSize.Height);
                        window.SetWindowPosSize(0, 0, page.ClientSize.Width, page.ClientSize.Height);
                    }
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // All windows are asked before any is destroyed, so one refusal cancels the close with
            // every window intact.
            foreach (PluginHost.LoadedPlugin loaded in Host.Plugins)
                if (loaded.Plugin is IWindowPlugin window && !window.CanDestroyWindow())
                {
                    e.Cancel = true;
                    return;
                }
            foreach (PluginHost.LoadedPlugin loaded in Host.Plugins)
                (loaded.Plugin as IWindowPlugin)?.DestroyWindow();
            // The host shuts down only after all windows are destroyed.
            Host.Shutdown();
            base.OnFormClosing(e);
        }
    }
}
