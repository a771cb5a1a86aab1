/*
 * Base for the typed comparisons: each subclass evaluates one variable against its own stored
 * value, while this class holds the link to the owning condition and creates the matching editor
 * control on demand. The XmlInclude list lets the XML serializer write and read these subclasses
 * through a CalcExpression reference.
 */
using System;
using System.Xml.Serialization;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    [XmlInclude(typeof(StringCalcExpression))]
    [XmlInclude(typeof(IntegerCalcExpression))]
    [XmlInclude(typeof(EnumCalcExpression))]
    [XmlInclude(typeof(LongCalcExpression))]
    [XmlInclude(typeof(FloatCalcExpression))]
    [XmlInclude(typeof(DoubleCalcExpression))]
    [XmlInclude(typeof(DateTimeCalcExpression))]
    [XmlInclude(typeof(BooleanCalcExpression))]
    public abstract class CalcExpression : ICalcExpression
    {
        private ConditionExpression conditionexp;

        private CalcExpressionUserControl expEditorUserControl;
        System.Type usercontroltype;

        public CalcExpression(System.Type usercontrol_type)
        {
            usercontroltype = usercontrol_type;
        }

        /// <summary>
        /// Not serialized, so after loading it has to be assigned again before GetResult, which
        /// reads the variable name through it.
        /// </summary>
        [XmlIgnore]
        public ConditionExpression ConditionExpression
        {
            get { return conditionexp; }
            set
            {
                if (conditionexp == value) return;
                conditionexp = value;
            }
        }

        #region ICalcExpression Members

        /// <summary>
        /// Created once from the type given to the constructor and then reused; that type needs a
        /// public parameterless constructor and must derive from CalcExpressionUserControl for the
        /// cast to hold.
        /// </summary>
        [XmlIgnore]
        public CalcExpressionUserControl ExpEditorUserControl
        {
            get 
            {
                if (usercontroltype == null) return null;
                if (expEditorUserControl == null)
                {
                    expEditorUserControl = (CalcExpressionUserControl)Activator.CreateInstance(usercontroltype);
                }
                return expEditorUserControl;
            }
        }

        public abstract bool GetResult(IVariablesContext source, out bool error);

        #endregion
    }
}
