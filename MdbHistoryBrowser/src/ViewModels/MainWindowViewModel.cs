/*
 * Drives the main history browser window: the user edits a tree of filter nodes with the add,
 * add-group and remove commands, the tree is turned into one filter for the history provider, and
 * the paged item collection is then re-sorted. The constructor gets a connection string, creates
 * the provider and checks the table version, showing a message box on problems. If the string is
 * empty, the constructor returns before the provider is set. Opening a detail window first loads
 * the group's title, database state and attribute data asynchronously. The filter tree can be
 * saved to and loaded from an XML file through data contract serialization, and closing the window
 * disposes the item collection.
 */
using Solrovan.Practices.Prism.Extender.ICSharpCodeTreeView;
using Solrovan.Practices.Prism.Extender.View;
using Solrovan.Practices.Prism.Extender.Xaml;
using Solrovan.Practices.Prism.Extender.ViewModel;
using MdbHistoryBrowser.Models;
using MdbHistoryBrowser.ViewModels.Filters;
using MdbHistoryBrowser.ViewModels.WrapperCollection;
using MdbHistoryBrowser.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using D3API.Common.Helpers;
using Solrovan;
using Solrovan.Sys;
using MdbHistoryBrowser.Properties;


namespace MdbHistoryBrowser.ViewModels
{
  internal class MainWindowViewModel : DialogValidatableViewModel
  {
    #region Fields
    /// <summary>
    /// Captured at construction so the detail command can create its window on the UI thread, even
    /// after awaits that used ConfigureAwait(false).
    /// </summary>
    private readonly Dispatcher _dispatcher;
    /// <summary>
    /// Stays null when the constructor returns early on an empty connection string;
    /// ProviderIsDefined reports that case to the execute and clear commands.
    /// </summary>
    [CommonUtils.Annotations.NotNull]
    private readonly PhHistoryProvider _provider;
    /// <summary>
    /// Created on first read of Items and disposed in CloseWindow.
    /// </summary>
    private OneThreadWrapperCollection<int, PH_HISTORY_GROUP> _items;
    private DelegateCommand<PH_HISTORY_GROUP> _openDetailWindowCommand;

    private FilterTreeNode _rootTreeNode;
    private FilterTreeNode _selectedItem;

    private DelegateCommand _addCommand;
    private DelegateCommand _addGroupCommand;
    private DelegateCommand _removeCommand;
    /// <summary>
    /// Passed to Items.Sort each time the filter is applied or cleared; empty until set from
    /// outside.
    /// </summary>
    public string SortColumn = string.Empty;
    public ListSortDirection SortDirection;

    private DelegateCommand _executeCommand;
    private DelegateCommand _clearCommand;

    
    /// <summary>
    /// Shared by the save and load dialogs so both show only .mhb files.
    /// </summary>
    private const string _mask = "(*.mhb)|*.mhb";
    private const string _beginProp = "Begin";
    private const string _endProp = "End";
    #endregion

    #region Commands propoerties

    /// <summary>
    /// Used only as the source name in the save command's log entries.
    /// </summary>
    private const string _saveSettingsCommandProp = "SaveSettingsCommand";
    private DelegateCommand _saveSettingsCommand;

    private const string _loadSettingsCommandProp = "LoadSettingCommand";
    private DelegateCommand _loadSettingsCommand;
    #endregion

    #region Constructors
    public MainWindowViewModel(IDialogWindow view) : base(view)
    {
      _dispatcher = Application.Current.Dispatcher;
      var dbConnectionString = SolrovanEnvironment.MdbEngineImpl.GetDbConnectionString(DB_STR_TYPE.DB_STR_WINTERM);
      // With no connection string the error is logged and shown, and construction stops with
      // _provider unset, so ProviderIsDefined is false and Execute and Clear stay disabled.
      if (string.IsNullOrEmpty(dbConnectionString))
      {
        //выводим в лог
        DebugLog.DoDbgLog(GlobalConstants.AppName, "Create MainWindowViewModel", String.Format("{0}: Connection string is empty! Can not create database provider", GlobalConstants.AppName), EVT_LOG_TYPE.DBG_ERROR_EVENT);
        //отображаем сообщение об ошибке бд
        MessageBox.Show(View, Resources.ConnectionNotExists, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        return;
      }
      _provider = new PhHistoryProvider(dbConnectionString);

      string msg = null;
      // Any result other than Ok shows the matching message, but construction still completes.
      var result = _provider.CheckTablesByVersion();
      switch (result)
      {
        case TableState.ConnectionNotExists:
          msg = Resources.ConnectionNotExists;
          break;
        case TableState.NeedUpdates:
          msg = Resources.NeedUpdates;
          break;
        case TableState.TableNotExists:
          msg = Resources.TableNotExists;
          break;
      }
      if (result != TableState.Ok)
        MessageBox.Show(View, msg, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
    }
    #endregion

    #region Results

    /// <summary>
    /// Built on first access with page size 50 and cache capacity 5; the collection rejects
    /// capacities below 2.
    /// </summary>
    public OneThreadWrapperCollection<int, PH_HISTORY_GROUP> Items
    {
      get
      {
        if (_items == null)
        {
          _items = new OneThreadWrapperCollection<int, PH_HISTORY_GROUP>(_provider, 50, 5);
          _items.Sorted += ItemsSortedHandler;
        }
        return _items;
      }
    }

    /// <summary>
    /// Detaches itself on the first Sorted event, so it runs once per subscription; CloseWindow
    /// also calls it directly to detach the handler.
    /// </summary>
    private void ItemsSortedHandler(object sender, EventArgs e)
    {
      _items.Sorted -= ItemsSortedHandler;
    }

    public DelegateCommand<PH_HISTORY_GROUP> OpenDetailWindowCommand
    {
      get
      {
        // Runs only for a non-null group. Each loading step is skipped when already done, so
        // reopening a group goes straight to the window. The awaits use ConfigureAwait(false), so
        // the window is created through the dispatcher.
        return _openDetailWindowCommand ?? (_openDetailWindowCommand = new DelegateCommand<PH_HISTORY_GROUP>(async group =>
        {
          if (!group.TitleIsLoaded)
          {
            await _provider.LoadTitleAsync(group).ConfigureAwait(false);
          }
          if (group.StateInDB == PhStateInDB.Unknown)
          {
            await _provider.CheckStateInDbAsync(group).ConfigureAwait(false);
          }
          if (group.IsLoadedRootNode == false)
          {
            // Attribute data is attached to the group's items before LoadRootNode runs.
            await TransformAttribute(group);
            group.LoadRootNode();
          }
          await _dispatcher.InvokeAsync(() =>
          {
            var w = new DetailWindow(group);
            w.Show(View);
          });
        }
        , p => p != null));
      }
    }

    /// <summary>
    /// Collects the keys of PhItems entries whose PhType is Attributes and fetches them in one
    /// provider call. It then stores each returned item on the PhHistoryAttribute found under its
    /// ID converted to a string. It returns early if the root node is already loaded, if there are
    /// no attribute keys, or if the result is null or empty.
    /// </summary>
    private async Task TransformAttribute(PH_HISTORY_GROUP group)
    {
      if (group.IsLoadedRootNode)
        return;
      var ids = group.PhItems
        .Where(o => o.Value.PhType == PhHistoryType.Attributes)
        .Select(o => o.Key).ToArray();
      if (!ids.Any())
        return;
      var items = await _provider.GetAttributesAsync(ids).ConfigureAwait(false);
      if (items == null || !items.Any())
        return;
      foreach (var attributeItem in items)
      {
        var id = attributeItem.ID.ToString(); 
        var attribute = (PhHistoryAttribute)group.PhItems[id];
        attribute.AttributeItem = attributeItem;
      }
    }

    #endregion

    #region Filters

    #region Properties

    /// <summary>
    /// The default root is an And combiner labelled Resources.Group. The setter moves the
    /// StateChanged subscription from the old root to the new one, so only the current root drives
    /// the Execute and Save command states.
    /// </summary>
    public FilterTreeNode RootTreeNode
    {
      get
      {
        if (_rootTreeNode == null)
        {
          var filter = new CombinerFilter<PH_HISTORY>(CombinerFilterEnum.And, false, null);
          _rootTreeNode = new FilterTreeNode(View, _provider, filter, Resources.Group, false);
          _rootTreeNode.StateChanged += RootNodeStateChanged;
        }
        return _rootTreeNode;
      }
      set
      {
        if (_rootTreeNode != null)
          _rootTreeNode.StateChanged -= RootNodeStateChanged;
        if (!SetProperty(ref _rootTreeNode, value, () => RootTreeNode))
          return;
        if (_rootTreeNode != null)
          _rootTreeNode.StateChanged += RootNodeStateChanged;
      }
    }

    /// <summary>
    /// Any root state change re-evaluates whether Execute and Save are available.
    /// </summary>
    private void RootNodeStateChanged(object sender, NodeStateEventArgs e)
    {
      ExecuteCommand.RaiseCanExecuteChanged();
      SaveSettingsCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// A new selection refreshes the add, add-group and remove commands; commands not yet created
    /// are skipped.
    /// </summary>
    public FilterTreeNode SelectedItem
    {
      get { return _selectedItem; }
      set
      {
        if (!SetProperty(ref _selectedItem, value, () => SelectedItem))
          return;
        foreach (var cmd in new[] { _addCommand, _addGroupCommand, _removeCommand })
        {
          if (cmd != null)
            cmd.RaiseCanExecuteChanged();
        }
      }
    }

    #endregion

    #region Commands

    #region Add
    /// <summary>
    /// Walks up the Parent chain from current and returns the first node whose FilterAction is a
    /// combiner, which is current itself when a group is selected. For example, selecting a field
    /// condition inside a group returns that group. It returns null if no ancestor is a group and
    /// throws on a null argument.
    /// </summary>
    private FilterTreeNode GetParentCombinerFilter(FilterTreeNode current)
    {
      if (current == null)
        throw new ArgumentNullException();
      var node = current;
      do
      {
        if (node.FilterAction is CombinerFilter<PH_HISTORY>)
          return node;
        node = (FilterTreeNode)node.Parent;
      } while (node != null);
      return null;
    }

    /// <summary>
    /// Shared by Add and AddGroup: a selected node with a filter action is required.
    /// </summary>
    private bool CanAddHandler()
    {
      return SelectedItem != null && SelectedItem.FilterAction != null;
    }

    public DelegateCommand AddCommand
    {
      get
      {
        if (_addCommand == null)
          _addCommand = new DelegateCommand(() =>
          {
            // The new condition goes into the nearest enclosing group. If the picked menu item
            // can't be executed, nothing is added.
            var parentFilter = GetParentCombinerFilter(SelectedItem);
            if (parentFilter == null)
              return;
            var viewModel = new AddFilterViewModel(new AddFilterWindow(), parentFilter);
            if (!viewModel.ShowDialog(View))
              return;
            var menuItem = viewModel.SelectedTreeNode.MenuItem;
            var newChild = new FilterTreeNode(View, _provider, true);
            if (!newChild.FieldCommand.CanExecute(menuItem))
              return;
            // Turned back on by RemoveCommand when the group's last child is removed.
            parentFilter.EnabledContextMenuCommand = false;
            parentFilter.Children.Add(newChild);
            newChild.FieldCommand.Execute(menuItem);
            newChild.State = NodeState.Added;
            SelectedItem = newChild;
          }, CanAddHandler);
        return _addCommand;
      }
    }

    public DelegateCommand AddGroupCommand
    {
      get
      {
        if (_addGroupCommand == null)
          _addGroupCommand = new DelegateCommand(() =>
          {
            // Unlike Add, the dialog is shown before the parent group is found, so a cancelled
            // dialog skips the lookup.
            var viewModel = new AddGroupViewModel(new AddGroupWindow());
            if (!viewModel.ShowDialog(View))
              return;
            var parent = GetParentCombinerFilter(SelectedItem);
            if (parent == null)
              return;
            // The combiner operator comes from the dialog; the group is inserted as a child of the
            // nearest enclosing group.
            var filter = new CombinerFilter<PH_HISTORY>(viewModel.SelectedFilter, true, null);
            var newChild = new FilterTreeNode(View, _provider, filter, Resources.Group, true);
            parent.Children.Add(newChild);
            newChild.UpdateParentState();
            newChild.State = NodeState.Added;
            SelectedItem = newChild;
          }, CanAddHandler);
        return _addGroupCommand;
      }
    }

    #endregion

    #region Remove

    public DelegateCommand RemoveCommand
    {
      get
      {
        if (_removeCommand == null)
          _removeCommand = new DelegateCommand(() =>
          {
            // The confirmation text names the field for a condition and uses a generic text for a
            // group.
            var child = SelectedItem;
            var parent = (FilterTreeNode)child.Parent;
            string message;
            if (child.FilterAction is CombinerFilter<PH_HISTORY>)
            {
              message = Resources.DeleteCaptionGroup;
            }
            else
            {
              message = string.Format(Resources.DeleteCaptionFormat, child.FieldView);
            }
            var result = MessageBox.Show(View, message, Resources.DeleteConfirmation,
              MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
            if (result != MessageBoxResult.OK)
              return;
            // Selection moves to the parent before the child is detached, so SelectedItem never
            // points at a removed node.
            SelectedItem = parent;
            child.UpdateParentState();
            child.State = NodeState.Removed;
            parent.Children.Remove(child);
            if (parent == _rootTreeNode)
            {
              // An emptied root goes back to NotLoaded; an emptied inner group gets its context
              // menu command re-enabled instead.
              if (!parent.Children.Any())
                parent.State = NodeState.NotLoaded;
            }
            else
            {
              if (!parent.Children.Any())
              {
                if (parent.FilterAction != null && parent.FilterAction is CombinerFilter<PH_HISTORY>)
                  parent.EnabledContextMenuCommand = true;
              }
            }
          }, () =>
            SelectedItem != null &&
            SelectedItem.FilterAction != null &&
            SelectedItem.FilterAction.CanDelete);
        return _removeCommand;
      }
    }

    #endregion 

    #region ApplyFilter

    /// <summary>
    /// A null filter from the tree clears the provider's filter; otherwise the built text and
    /// dynamic parameters are applied. Items is then re-sorted with the current sort settings.
    /// </summary>
    public void ApplyFilter()
    {
      var filter = RootTreeNode.GetFilter();
      if (filter == null)
        _provider.Filter.Clear();
      else
        _provider.Filter.Apply(filter.StringBuilder, filter.DynamicParameters);
      Items.Sort(SortColumn, SortDirection);
    }

    #endregion
    #endregion

    #region Execute Commands

    #region ExecuteCommand

    /// <summary>
    /// False only when the constructor returned before creating the provider.
    /// </summary>
    private bool ProviderIsDefined
    {
      get
      {
        return _provider != null;
      }
    }
    public DelegateCommand ExecuteCommand
    {
      get
      {
        if (_executeCommand == null)
          _executeCommand = new DelegateCommand(() =>
          {
            // Child states are reset before applying, so they are reset even when ApplyFilter
            // throws. Failures are only logged, not shown.
            RootTreeNode.SetChildStateNotChanged();
            try
            {
              ApplyFilter();
            }
            catch (Exception e)
            {
              var exMsg = ExceptionToStringExpander.GetExpandedException(e);
              var msg = String.Format("{0}: Can not apply filter. Exception: {1}", GlobalConstants.AppName, exMsg);
              //выводим в лог
              DebugLog.DoDbgLog(GlobalConstants.AppName, "ExecuteCommand", msg, EVT_LOG_TYPE.DBG_ERROR_EVENT);
            }
          }, () => ProviderIsDefined && RootTreeNode.State == NodeState.NoChange && RootTreeNode.Children.Any());
        // Enabled only with a provider, an unchanged root and at least one child condition.
        return _executeCommand;
      }
    }

    #endregion

    #region ClearCommand
    public DelegateCommand ClearCommand
    {
      get
      {
        if (_clearCommand == null)
          _clearCommand = new DelegateCommand(() =>
          {
            // Only the provider filter is cleared; the tree nodes stay in place for a later
            // Execute.
            RootTreeNode.UpdateParentState();
            _provider.Filter.Clear();
            Items.Sort(SortColumn, SortDirection);
          }, () => ProviderIsDefined);
        return _clearCommand;
      }
    }
    #endregion 

    #endregion 

    #region Serialize Commands

    #region SaveSettingsCommand

    public DelegateCommand SaveSettingsCommand
    {
      get
      {
        if (_saveSettingsCommand == null)
          _saveSettingsCommand = new DelegateCommand(() =>
          {
            // Nothing is saved when the root has never been created.
            if (_rootTreeNode == null)
              return;
            var settingsDlg = new SaveFileDialog
            {
              Filter = _mask
            };

            var resultSaveDlg = settingsDlg.ShowDialog();
            if (resultSaveDlg == false)
              return;
            if (string.IsNullOrEmpty(settingsDlg.FileName))
              return;

            // FileMode.Create overwrites an existing file of the same name.
            using (var fs = new FileStream(settingsDlg.FileName, FileMode.Create))
            {
              using (var writer = XmlDictionaryWriter.CreateTextWriter(fs))
              {
                var resolver = new PhHistoryResolver();
                // The resolver maps node and filter types to names. The object-graph limit is
                // int.MaxValue, extension data is ignored, and object references are not
                // preserved.
                var dcs = new DataContractSerializer(typeof(FilterTreeNode), null, int.MaxValue, true, false, null, resolver);

                // The start element is written separately so the icsc namespace declaration sits
                // on the root element, ahead of its content.
                dcs.WriteStartObject(writer, _rootTreeNode);
                writer.WriteAttributeString("xmlns", "icsc", null, "http://ICSharpCode.TreeView");
                DebugLog.DoDbgLog(GlobalConstants.AppName, _saveSettingsCommandProp, _beginProp, EVT_LOG_TYPE.DBG_INFO_EVENT);
                // Only SerializationException is caught and logged; other exceptions leave the
                // command.
                try
                {
                  dcs.WriteObjectContent(writer, _rootTreeNode);
                  dcs.WriteEndObject(writer);
                }
                catch (SerializationException e)
                {
                  var exMsg = ExceptionToStringExpander.GetExpandedException(e);
                  var msg = String.Format("{0}: Can not save settings. Exception: {1}", GlobalConstants.AppName, exMsg);
                  //выводим в лог
                  DebugLog.DoDbgLog(GlobalConstants.AppName, _saveSettingsCommandProp, msg, EVT_LOG_TYPE.DBG_ERROR_EVENT);
                }
                finally
                {
                  DebugLog.DoDbgLog(GlobalConstants.AppName, _saveSettingsCommandProp, _endProp, EVT_LOG_TYPE.DBG_INFO_EVENT);
                }
              }
            }
          }, () => RootTreeNode.Children.Any());
        return _saveSettingsCommand;
      }
    }
    #endregion

    #region LoadSettingCommand
    public DelegateCommand LoadSettingCommand
    {
      get
      {
        return _loadSettingsCommand ?? (_loadSettingsCommand = new DelegateCommand(() =>
        {
          var settingsDlg = new OpenFileDialog
          {
            Filter = _mask
          };

          var result = settingsDlg.ShowDialog();
          if (result == false)
            return;

          using (var fs = new FileStream(settingsDlg.FileName, FileMode.Open, FileAccess.Read))
          {
            using (var reader = XmlReader.Create(fs))
            {
              using (var dictReader = XmlDictionaryReader.CreateDictionaryReader(reader))
              {
                // The resolver is passed to ReadObject rather than the constructor, with root-name
                // checking turned on.
                var dcs = new DataContractSerializer(typeof(FilterTreeNode));
                var resolver = new PhHistoryResolver();
                DebugLog.DoDbgLog(GlobalConstants.AppName, _loadSettingsCommandProp, _beginProp, EVT_LOG_TYPE.DBG_INFO_EVENT);
                try
                {
                  // Assigning through the property moves the StateChanged subscription to the
                  // loaded tree.
                  RootTreeNode = (FilterTreeNode)dcs.ReadObject(dictReader, true, resolver);
                  SelectedItem = RootTreeNode;
                  if (RootTreeNode!=null)
                  {
                    // The view and provider are not read from the file, so they are attached to
                    // the loaded tree here before its state is updated.
                    RootTreeNode.SetContext(View, _provider);
                    RootTreeNode.UpdateParentState();
                  }
                }
                catch (Exception e)
                {
                  var exMsg = ExceptionToStringExpander.GetExpandedException(e);
                  var msg = String.Format("{0}: Can not load settings. Exception: {1}", GlobalConstants.AppName, exMsg);
                  //выводим в лог
                  DebugLog.DoDbgLog(GlobalConstants.AppName, _loadSettingsCommandProp, msg, EVT_LOG_TYPE.DBG_ERROR_EVENT);
                }
                finally
                {
                  DebugLog.DoDbgLog(GlobalConstants.AppName, _loadSettingsCommandProp, _endProp, EVT_LOG_TYPE.DBG_INFO_EVENT);
                }
              }
            }
          }
        }));
      }
    }
    #endregion 
    
    #endregion

    #region Window Action

    /// <summary>
    /// Disposing stops the background page loader before the window closes; the handler call
    /// detaches Sorted if it is still attached.
    /// </summary>
    public override void CloseWindow(bool DialogResult)
    {
      if (_items != null)
      {
        _items.Dispose();
        ItemsSortedHandler(null, EventArgs.Empty);
      }
      base.CloseWindow(DialogResult);        
    }

    #endregion 
    #endregion 
  }
}
