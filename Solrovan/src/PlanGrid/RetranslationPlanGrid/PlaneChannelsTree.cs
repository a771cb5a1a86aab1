/*
 * Shows axes and their sources in a tree, and also in a grouped list that starts hidden, so the
 * user can recolor them and drag sources elsewhere. AddAxisInfo fills both views and records the
 * axis in SourcesList, and Clear empties all of them. A right click first selects the node under
 * the cursor, so the menu's Opening and Click handlers work on that node. Both color items ask the
 * host through the LineColor or ChannelColor event and keep the current color when no handler is
 * attached. Dragging a source node starts a drag-drop that carries a LineIntervalData built from
 * that source.
 */
using Solrovan.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
    /// <summary>
    /// Представляет дерево каналов и источников с помощью которого можно
    /// менять их атрибаты, например цвет в диаграммах
    /// </summary>
    public class PlaneChannelsTree : UserControl
    {
        /// <summary>
        /// Owns the context menu created in InitializeComponent, so Dispose releases it with the
        /// control.
        /// </summary>
        private IContainer components;
        private ColumnHeader colChannels;
        private TreeView treeChannels;
        private ListView lstChannels;
        private ContextMenuStrip cmnuSettings;
        private ToolStripMenuItem cmnuSettingsLineColor;
        private ToolStripMenuItem cmnuSettingsChannelColor;

        /// <summary>
        /// Axes added through AddAxisInfo, in order of adding; Clear empties it together with the
        /// views.
        /// </summary>
        List<AxisInfo> SourcesList = new List<AxisInfo>();

        public PlaneChannelsTree()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so these localized texts replace the designer's
            // default menu captions.
            cmnuSettingsLineColor.Text = Localization.Getting.EO("Axis color", "Цвет оси");

            cmnuSettingsChannelColor.Text = Localization.Getting.EO("Element color", "Цвет элемента");
        }

        #region Events and hadlers
        /// <summary>
        /// Lets the host choose a new color for an axis; the returned color becomes the background
        /// of the axis node.
        /// </summary>
        public delegate Color AxisInfoColorHandler(AxisInfo axisinfo);
        /// <summary>
        /// Событие запрашивает цвет для оси
        /// </summary>
        public event AxisInfoColorHandler LineColor;

        /// <summary>
        /// Делегат метод вернет нам цвет для источника
        /// </summary>
        /// <param name="metadata">Данные для которых нужно получить цвет</param>
        /// <returns>Цвет для источника</returns>
        public delegate Color SourceColorHandler (ISourceInfo metadata);
 
        /// <summary>
        /// Событие извещает наверх данные источника для
        /// которого нужно получить цвет
        /// </summary>
        public event SourceColorHandler ChannelColor;

        /// <summary>
        /// Используется для получения информации о цвете, который необходимо применить
        /// к оси; если никто не ответит, остается текущий цвет
        /// </summary>
        /// <param name="axisinfo">Ось, для которой нужно получить цвет</param>
        /// <returns>Цвет оси</returns>
        private Color OnLineColor(AxisInfo axisinfo)
        {
            // Without a subscriber the axis keeps its current BackgroundColor, so choosing the
            // menu item changes nothing visible.
            if (LineColor != null)
                return LineColor.Invoke(axisinfo);

            // Оставляем цвет источника. Ничего не знаем о нем
            return axisinfo.BackgroundColor;
        }

        private Color OnChannelColor(ISourceInfo metadata)
        {
            // Same fallback as OnLineColor: with no subscriber the source's own BackgroundColor
            // comes back unchanged.
            if (ChannelColor != null)
                return ChannelColor.Invoke(metadata);

            // Ничего не принимается оставляем без изменений
            return metadata.BackgroundColor;
        }
        #endregion

        #region Recering Source
        /// <summary>
        /// Empties both views, the list groups and SourcesList together, so none of them keeps
        /// stale axes.
        /// </summary>
        public void Clear()
        {
            treeChannels.Nodes.Clear();
            lstChannels.Items.Clear();
            lstChannels.Groups.Clear();
            SourcesList.Clear();
        }

        /// <summary>
        /// Добавляет информацию об оси и о ее источннках удобных для отображения
        /// </summary>
        /// <param name="axisinfo">Информация о оси</param>
        /// <returns></returns>
        public bool AddAxisInfo(AxisInfo axisinfo)
        {
            // Это элемент для "каналов"
            List<ISourceInfo> AxisSources = axisinfo.Sources;
            // Returns before anything is added, so an axis without a source list appears in
            // neither view nor in SourcesList.
            if (AxisSources == null)
                return false;

            // Данные с которыми надо работать
            AxisType axistype = axisinfo.Type;

            // Top-level nodes (Level 0) stand for axes, with the AxisInfo in Tag; the menu and
            // click handlers rely on this.
            TreeNode parentNode = treeChannels.Nodes.Add(axisinfo.UserTypeName);
            parentNode.BackColor = axisinfo.BackgroundColor;
            parentNode.Tag = axisinfo;

            // Each source becomes a child node (Level 1) carrying its ISourceInfo in Tag; its text
            // color is derived from its background color.
            foreach (ISourceInfo metadata in AxisSources)
            {
                TreeNode childtNode = parentNode.Nodes.Add(metadata.UserName);
                childtNode.BackColor = metadata.BackgroundColor;
                childtNode.ForeColor = StaticFunctions.ForeColorByBackColor(childtNode.BackColor);
                childtNode.Tag = metadata;
            }

            // Expands the new axis so its sources are visible right away.
            parentNode.Expand();

            // The list mirrors the tree: one group per axis, keyed by its type, with one item per
            // source placed in it below.
            ListViewGroup parentGroup = lstChannels.Groups.Add(axisinfo.Type, axisinfo.UserTypeName);
            parentGroup.Tag = axisinfo;

            foreach (ISourceInfo metadata in AxisSources)
            {
                ListViewItem element = lstChannels.Items.Add(metadata.UserName, 0);
                element.BackColor = metadata.BackgroundColor;
                element.ForeColor = StaticFunctions.ForeColorByBackColor(element.BackColor);
                element.Group = parentGroup;
                element.Tag = metadata;
            }

            // Recorded only after both views are filled, which happens only once the null check
            // has passed.
            SourcesList.Add(axisinfo);

            return true;
        }

        internal void UpdateAxisColor(AxisInfo axis)
        {
        }

        internal void UpdateChannelColor(AxisInfo parent_axis, ISourceInfo source)
        {
        }

        #endregion

        #region Actions
        /// <summary>
        /// Начинаем перетаскивание элемента в другое окно
        /// </summary>
        /// <param name="sender">Источник события (Элемент)</param>
        /// <param name="e">Что перетаскивается</param>
        private void Channels_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only source nodes start a drag; axis nodes carry an AxisInfo in Tag and are ignored.
            TreeNode item = (TreeNode)e.Item;
            if (item.Tag != null && item.Tag is ISourceInfo) // Если мы имеем дело с линиями
            {
                ISourceInfo metadata = (ISourceInfo)item.Tag;

                if (metadata != null)
                {
                    // Делаем DoDragDrop
                    LineIntervalData data = new LineIntervalData(metadata.ParentAxis.Type, TimeSpan.MinValue, metadata.UserName, null, metadata.BackgroundColor, metadata);

                    // Создаем таскаемый объект и определяем возможные действия
                    ((Control)sender).DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
                }
            }
        }
        #endregion

        #region TreeViewEvents
        /// <summary>
        /// GetNodeAt returns null over empty space, which clears the selection so the menu's
        /// Opening handler cancels.
        /// </summary>
        private void treeChannels_MouseDown(object sender, MouseEventArgs e)
        {
            // Выделяем узел под курсором, чтобы контекстное меню работало с ним
            treeChannels.SelectedNode = treeChannels.GetNodeAt(e.X, e.Y);
        }

        private void cmnuSettings_Opening(object sender, CancelEventArgs e)
        {
            // Level 0 is an axis and Level 1 is a source; with no selection or a deeper node the
            // menu does not open.
            if (treeChannels.SelectedNode == null || treeChannels.SelectedNode.Level > 1)
            {
                e.Cancel = true;
                return;
            }

            // Only the item that fits the selected node's level is shown, so exactly one color
            // item is visible.
            cmnuSettingsLineColor   .Visible = treeChannels.SelectedNode.Level == 0;
            cmnuSettingsChannelColor.Visible = treeChannels.SelectedNode.Level == 1;
        }

        private void cmnuSettingsLineColor_Click(object sender, EventArgs e)
        {
            TreeNode selectednode = treeChannels.SelectedNode;
            if (selectednode == null)
                return;

            // Checks the Tag type as well as the level, so the cast below cannot fail on a node of
            // the other kind.
            if (selectednode.Tag == null || !(selectednode.Tag is AxisInfo))
                return;
            
            // Цвет фона можно поменять
            AxisInfo metadata = (AxisInfo)treeChannels.SelectedNode.Tag;
            // Only the tree node is recolored here; the matching list item keeps its earlier
            // color.
            selectednode.BackColor = OnLineColor(metadata);
            selectednode.ForeColor = StaticFunctions.ForeColorByBackColor(selectednode.BackColor);
        }

        private void cmnuSettingsChannelColor_Click(object sender, EventArgs e)
        {
            TreeNode selectednode = treeChannels.SelectedNode;
            if (selectednode == null)
                return;

            // Leaves unless the node holds a source, for the same reason as the axis handler.
            if (selectednode.Tag == null || !(selectednode.Tag is ISourceInfo))
                return;

            // Цвет фона можно поменять
            ISourceInfo metadata = (ISourceInfo)treeChannels.SelectedNode.Tag;
            // The host's answer is applied to the tree node only, and the text color is recomputed
            // from the new background.
            selectednode.BackColor = OnChannelColor(metadata);
            selectednode.ForeColor = StaticFunctions.ForeColorByBackColor(selectednode.BackColor);
        }

        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // a finalizer.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree filling the control and the list docked at the bottom but hidden; both
        /// share the context menu and the drag handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            treeChannels = new TreeView();
            lstChannels = new ListView();
            colChannels = new ColumnHeader();
            cmnuSettings = new ContextMenuStrip(components);
            cmnuSettingsLineColor = new ToolStripMenuItem();
            cmnuSettingsChannelColor = new ToolStripMenuItem();
            cmnuSettings.SuspendLayout();
            SuspendLayout();
            // 
            // treeChannels
            // 
            treeChannels.ContextMenuStrip = cmnuSettings;
            treeChannels.Dock = DockStyle.Fill;
            treeChannels.HideSelection = false;
            treeChannels.Location = new Point(0, 0);
            treeChannels.Name = "treeChannels";
            treeChannels.Size = new Size(209, 86);
            treeChannels.TabIndex = 0;
            treeChannels.MouseDown += treeChannels_MouseDown;
            treeChannels.ItemDrag += Channels_ItemDrag;
            // 
            // lstChannels
            // 
            lstChannels.Columns.AddRange(new ColumnHeader[] { colChannels });
            lstChannels.ContextMenuStrip = cmnuSettings;
            lstChannels.Dock = DockStyle.Bottom;
            lstChannels.FullRowSelect = true;
            lstChannels.GridLines = true;
            lstChannels.HeaderStyle = ColumnHeaderStyle.None;
            lstChannels.HideSelection = false;
            lstChannels.Location = new Point(0, 86);
            lstChannels.MultiSelect = false;
            lstChannels.Name = "lstChannels";
            lstChannels.Size = new Size(209, 305);
            lstChannels.TabIndex = 1;
            lstChannels.UseCompatibleStateImageBehavior = false;
            lstChannels.View = View.Details;
            lstChannels.Visible = false;
            lstChannels.ItemDrag += Channels_ItemDrag;
            // 
            // colChannels
            // 
            colChannels.Text = "Channels";
            colChannels.Width = 160;
            // 
            // cmnuSettings
            // 
            cmnuSettings.Items.AddRange(new ToolStripItem[] { cmnuSettingsLineColor, cmnuSettingsChannelColor });
            cmnuSettings.Name = "cmnuSettings";
            cmnuSettings.Size = new Size(153, 70);
            cmnuSettings.Opening += cmnuSettings_Opening;
            // 
            // cmnuSettingsLineColor
            // 
            cmnuSettingsLineColor.Name = "cmnuSettingsLineColor";
            cmnuSettingsLineColor.Size = new Size(152, 22);
            cmnuSettingsLineColor.Text = "Line color";
            cmnuSettingsLineColor.Click += cmnuSettingsLineColor_Click;
            // 
            // cmnuSettingsChannelColor
            // 
            cmnuSettingsChannelColor.Name = "cmnuSettingsChannelColor";
            cmnuSettingsChannelColor.Size = new Size(152, 22);
            cmnuSettingsChannelColor.Text = "Channel color";
            cmnuSettingsChannelColor.Click += cmnuSettingsChannelColor_Click;
            // 
            // PlaneChannelsTree
            // 
            Controls.Add(treeChannels);
            Controls.Add(lstChannels);
            Name = "PlaneChannelsTree";
            Size = new Size(209, 391);
            cmnuSettings.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

    }
}
