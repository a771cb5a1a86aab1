/*
 * Base node of a condition tree that stores a back link to its owning group and the logic operator
 * joining it to the following sibling; XmlInclude lets XmlSerializer read and write both node
 * kinds.
 */
using System;
using System.Xml.Serialization;

namespace Solrovan.Conditions
{
	[Serializable]
	[XmlInclude(typeof(ConditionGroup))]
	[XmlInclude(typeof(ConditionExpression))]
    public class ConditionItem : IConditionItem
    {
		ELogicOperarions nextOperation;
		ConditionGroup parent = null;


		[System.Xml.Serialization.XmlIgnore]
		public ConditionGroup Parent
		{
			get { return parent; }
			set
			{
				if (parent == value)
					return;
				parent = value;
			}
		}

		public ELogicOperarions NextOperation
		{
			get { return nextOperation; }
			set
			{
				if (nextOperation == value)
					return;
				nextOperation = value;
			}
		}


        public ConditionItem() : base()
        {
        }
    }
}
