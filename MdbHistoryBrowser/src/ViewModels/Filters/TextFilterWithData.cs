using System;
using System.Runtime.Serialization;
using Microsoft.Practices.Prism.Commands;
using Solrovan.Practices.Prism.Extender.View;
using MdbHistoryBrowser.Views;

namespace MdbHistoryBrowser.ViewModels.Filters
{
    /// <summary>
    /// A text condition whose text can be picked from the values in the database.
    /// </summary>
    [DataContract(Name = "TextFilterWithDataOf{0}", Namespace = "http://solrovan.ru")]
    public class TextFilterWithData<T> : TextFilterBase<T>
    {
        private readonly IView _view;
        private DelegateCommand _selectDataCommand;

        public TextFilterWithData(IView view, string propertyName, string header, bool canDelete, Enum mark = null)
            : base(propertyName, canDelete, mark)
        {
            _view = view;
            Header = header;
        }

        /// <summary>
        /// Whose values the list shows: UserName, HostName or the name of an attribute.
        /// </summary>
        [DataMember]
        public string Header { get; private set; }

        /// <summary>
        /// Opens the list of values and takes the one chosen there as the text.
        /// </summary>
        public DelegateCommand SelectDataCommand
        {
            get { return _selectDataCommand ?? (_selectDataCommand = new DelegateCommand(SelectData)); }
        }

        private void SelectData()
        {
            DataWindowViewModel viewModel = new DataWindowViewModel(new DataWindow(), Header, Mark);
            if (viewModel.ShowDialog(_view))
                Text = viewModel.SelectedItem;
        }
    }
}
