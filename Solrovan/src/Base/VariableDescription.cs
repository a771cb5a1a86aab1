using System;
using System.Xml.Serialization;

namespace Solrovan.Base
{
    /// <summary>
    /// The type of a variable that conditions compare and action parameters read. XML keeps the
    /// assembly-qualified type name, so enum types of other assemblies come back.
    /// </summary>
    public class VariableDescription
    {
        private Type type = null;

        public VariableDescription()
        { }

        public VariableDescription(Type var_type)
        {
            type = var_type;
        }

        [XmlIgnore]
        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public string TypeName
        {
            get { return (type == null) ? null : type.AssemblyQualifiedName; }
            set { type = (value == null) ? null : Type.GetType(value); }
        }
    }
}
