/*
 * Backs a dialog for adding a filter group, where the user chooses how the group combines its
 * children. The choices are every value of CombinerFilterEnum, each shown with its description
 * text. Selecting a value rewrites Description and HelpUri, which notify the view, so the
 * explanation and help link follow the choice.
 */
using Solrovan.Helpers;
using Solrovan.Practices.Prism.Extender.View;
using Solrovan.Practices.Prism.Extender.ViewModel;
using MdbHistoryBrowser.ViewModels.Filters;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MdbHistoryBrowser.ViewModels
{
    internal class AddGroupViewModel : DialogValidatableViewModel
    {
        /// <summary>
        /// Filled on first read and kept, so the view binds to one dictionary instance.
        /// </summary>
        private Dictionary<CombinerFilterEnum, string> _combinerFilterItems = null;
        private CombinerFilterEnum _selectedFilter = CombinerFilterEnum.And;
        /// <summary>
        /// These start values equal what the And branch of SelectedFilter sets, matching the
        /// default _selectedFilter; since assigning the same value returns early, they are what the
        /// view shows until another value is picked.
        /// </summary>
        private string _description = Properties.Resources.AllTrue;
        private string _helpUri = Properties.Resources.AndHelpUri;

        public AddGroupViewModel(IDialogWindow view) : base(view)
        {
        }

        public Dictionary<CombinerFilterEnum, string> CombinerFilterItems
        {
            get
            {
                if(_combinerFilterItems == null)
                {

                    // Every value from Enum.GetValues becomes a key, with its description text as
                    // the display value.
                    _combinerFilterItems = Enum.GetValues(typeof(CombinerFilterEnum)).Cast<CombinerFilterEnum>().ToDictionary(k => k, v => v.GetDescription());
                }
                return _combinerFilterItems;
            }
        }

        public CombinerFilterEnum SelectedFilter
        {
            get
            {
                return _selectedFilter;
            }
            set
            {
                if (_selectedFilter == value)
                    return;

                _selectedFilter = value;

                switch (_selectedFilter)
                {
                    case CombinerFilterEnum.And:
                        HelpUri = Properties.Resources.AndHelpUri;
                        Description = Properties.Resources.AllTrue;
                        break;
                    case CombinerFilterEnum.Or:
                        HelpUri = Properties.Resources.OrHelpUri;
                        Description = Properties.Resources.AnyTrue;
                        break;
                    // Any value besides And and Or clears the help link but leaves the previous
                    // Description in place.
                    default:
                        HelpUri = string.Empty;
                        break;
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value, () => Description); }

        }
        public string HelpUri
        {
            get { return _helpUri; }
            set { SetProperty(ref _helpUri, value, () => HelpUri); }

        }

    }
}
