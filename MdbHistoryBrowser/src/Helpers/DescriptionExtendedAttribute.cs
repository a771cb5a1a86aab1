/*
 * Adds an integer order to the localized description attribute, so a property can carry both a
 * resource-based label and a display position. The description is read from the base attribute on
 * first access and then cached in a field.
 */
using System;
using Solrovan.Helpers;

namespace MdbHistoryBrowser.Helpers
{
    /// <summary>
    /// Summary description for DescriptionExtendedAttribute.
    /// </summary>
    internal class DescriptionExtendedAttribute : LocalizedDescriptionAttribute
    {
        #region Constructors

        public DescriptionExtendedAttribute(string resourceKey, Type resourceType, int order)
			: base( resourceKey, resourceType)
		{
            _order = order;
		}

        #endregion






        #region Properties

        public int Order
        {
            get { return _order; }
        }

        public override string Description
        {
            get
            {
                // A null or empty cached value makes this read the base again, so a resource that
                // yields an empty string is looked up on every get.
                if (string.IsNullOrEmpty(_description))
                {
                    _description = base.Description;
                }

                return _description;
            }
        }
        #endregion
      

        #region Fields
        private int _order;
        private string _description;
        #endregion
    }
}
