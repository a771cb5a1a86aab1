/*
 * Backs a lookup dialog that lists known values of one history property, read from the history
 * database through PhHistoryProvider. The values are user names, host names or attribute values.
 * The constructor resolves the connection string, creates the provider and runs a first query at
 * once. ExecuteFindCommand reruns the same query with the current SearchPattern. Each query
 * replaces Items, clears the selection and rewrites the count text; OK is enabled only while an
 * item is selected.
 */
using CommonUtils.Annotations;
using Solrovan.SolrovanEnvironment;
using Solrovan.Practices.Prism.Extender.View;
using Solrovan.Practices.Prism.Extender.ViewModel;
using Solrovan.Sys;
using MdbHistoryBrowser.Models;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace MdbHistoryBrowser.ViewModels
{
    internal class DataWindowViewModel : DialogValidatableViewModel
    {
        [NotNull] private readonly PhHistoryProvider _provider;
        /// <summary>
        /// Read only when a query runs; changing it triggers nothing, so the view must invoke
        /// ExecuteFindCommand to apply it.
        /// </summary>
        public string SearchPattern { get; set; }

        private DelegateCommand _executeFindCommand;
        private string _displayedItems;
        /// <summary>
        /// Only its type matters: a FilteredAttributes value selects an attribute query, any other
        /// value a query chosen by _sysPropName.
        /// </summary>
        private readonly Enum _mark;
        private string _selectedItem;
        private readonly string _sysPropName;

        public DataWindowViewModel(IDialogWindow view, string sysPropName, Enum mark)
            : base(view)
        {
            _mark = mark;
            if (string.IsNullOrEmpty(sysPropName))
                throw new ArgumentNullException("sysPropName");

            _sysPropName = sysPropName;
            Items = new ObservableCollection<string>();

            string connectionString = MdbEngineImpl.GetDbConnectionString(DB_STR_TYPE.DST_INQ_SIDB);
            // With no connection string the dialog stays usable but empty: _provider remains null
            // and every later query returns at once.
            if (string.IsNullOrEmpty(connectionString))
            {
                DebugLog.DoDbgLog("MdbHistoryBrowser",
                    "Create DataWindowViewModel",
                    "MdbHistoryBrowser: Connection string is empty! Can not create database provider",
                    EVT_LOG_TYPE.EVL_DBG_LOG_ERROR);
                MessageBox.Show(View, Properties.Resources.ConnectionNotExists, Properties.Resources.Error,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            _provider = new PhHistoryProvider(connectionString);

            // The first query runs with SearchPattern still null, as nothing has set it yet.
            ExecuteFindHandler();
        }

        /// <summary>
        /// Запрос на полуение данных
        /// </summary>
        private void ExecuteFindHandler()
        {
            int countAll = 0;
            string[] values = null;
            if (_provider == null)
                return;

            if (_mark is FilteredAttributes)
            {
                values = _provider.GetAttributesValues(_sysPropName, SearchPattern, out countAll);
            }
            else
            {
                // Only these two names have queries; any other name leaves values null, which
                // clears the list and the count text below.
                switch (_sysPropName)
                {
                    case "UserName":
                        values = _provider.GetUsersNames(SearchPattern, out countAll);
                        break;
                    case "HostName":
                        values = _provider.GetHosts(SearchPattern, out countAll);
                        break;
                }
            }

            // The list and selection are cleared before refilling so an old value cannot be
            // confirmed; setting SelectedItem to null also disables OK through its setter.
            Items.Clear();
            SelectedItem = null;
            if (values == null || !values.Any())
            {
                DisplayedItems = string.Empty;
                return;
            }

            foreach (string item in values)
            {
                Items.Add(item);
            }

            // Shows returned against total; e.g. 50 values returned with countAll 1200 gives
            // "<Count text>: 50 / 1200", and the two numbers differ when the provider returns
            // fewer values than it counted.
            DisplayedItems = string.Format("{0}: {1} / {2}", Properties.Resources.Count, Items.Count, countAll);
        }

        public DelegateCommand ExecuteFindCommand
        {
            get
            {
                if (_executeFindCommand == null)
                {
                    _executeFindCommand = new DelegateCommand(ExecuteFindHandler);
                }
                return _executeFindCommand;
            }
        }

        public string DisplayedItems
        {
            get { return _displayedItems; }
            set { SetProperty(ref _displayedItems, value, () => DisplayedItems); }
        }

        public ObservableCollection<string> Items { get; private set; }

        public string SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // SetProperty reports whether the value changed, so OK is re-queried only on a
                // real change.
                if (SetProperty(ref _selectedItem, value, () => SelectedItem))
                    OkCommand.RaiseCanExecuteChanged();
            }
        }
        public override DelegateCommand OkCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new DelegateCommand(() =>
                    {
                        this.CloseWindow(true);
                    },()=> { return _selectedItem != null; });
                }
                return _okCommand;
            }
        }
    }
}
