using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Solrovan.Practices.Prism.Extender
{
    /// <summary>
    /// Base of view models and of the objects they show: raises PropertyChanged. It is a data
    /// contract, so its subclasses can be saved.
    /// </summary>
    [DataContract(Namespace = "http://solrovan.ru")]
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores value and raises PropertyChanged for the property that property names; false
        /// when the value did not change.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
            return true;
        }
    }
}
