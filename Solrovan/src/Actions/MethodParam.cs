/*
 * Holds one parameter value of an operation. The value comes from a constant, from an environment
 * variable ID, or from a default when UsedDefaultValue is set. Flags are written to XML as
 * attributes and each value as a text element tagged with its type's full name. Reading expects
 * the same layout and converts each text back to the named type.
 */
using System;
using Solrovan.Base;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace Solrovan.Actions
{
	/// <summary>
	/// Parameters of method which called by action block
	/// </summary>
	[Serializable]
	public class MethodParam : Displayed, IMethodParam
	{
        public MethodParam()
            : base()
		{ }
		public MethodParam(object val)
			: this()
		{
			ConstValue = val;
		}
		/// <summary>
		/// Chosen only when the argument's static type is string, so a string passed this way names
		/// a variable rather than a constant.
		/// </summary>
		public MethodParam(string env_variable_id)
			: this()
		{
			EnvVariableID = env_variable_id;
			ConstValue = null;
		}
		#region overriden methods
		public override string ToString()
		{
			if (EnvVariableID != null)
			{
				return EnvVariableID;
			}
			else
			{
				if (ConstValue == null)
					return "(none)";
				return ConstValue.ToString();
			}
		}
		#endregion
		/// <summary>
		/// Copies each public property, including those declared on the base, so reference values
		/// such as ConstValue are shared rather than cloned.
		/// </summary>
		public MethodParam Clone()
		{
			MethodParam new_param = new MethodParam();
			foreach (System.Reflection.PropertyInfo pi in new_param.GetType().GetProperties())
			{
				pi.SetValue(new_param, pi.GetValue(this, null), null);
			}
			return new_param;
		}
		#region Property
		private string envVariableID = null;
		public string EnvVariableID
		{
			get { return envVariableID; }
			set
			{
				if (envVariableID == value)
					return;
				envVariableID = value;
			}
		}

	    private object _value = null;
		public object ConstValue
		{
			get { return _value; }
			set
			{
				_value = null;
				if (value == null)
					return;
				_value = value;
			}
		}

		private bool usedDefaultValue = false;
		public bool UsedDefaultValue
		{
			get { return usedDefaultValue; }
			set { usedDefaultValue = value; }
		}

		private object defaultValue = null;
		public object DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}
        #endregion
        #region Serialization
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // A parameter tied to a variable writes only the variable ID, never a constant.
            bool is_env = (EnvVariableID != null);

            writer.WriteAttributeString("EnvVar", is_env.ToString());
            writer.WriteAttributeString("UsedDef", UsedDefaultValue.ToString());


            if (!is_env)
            {
                // For a constant int 5 this writes a Value element with Type System.Int32 and text
                // 5; a null constant writes no element.
                if (ConstValue != null)
                {
                    writer.WriteStartElement("Value");
                    writer.WriteAttributeString("Type", ConstValue.GetType().FullName);
                    writer.WriteValue(ConstValue.ToString());
                    writer.WriteEndElement();
                }
            }
            else
                writer.WriteElementString("EnvVarID", EnvVariableID);

            if (DefaultValue != null)
            {
                writer.WriteStartElement("DefaultValue");
                writer.WriteAttributeString("Type", DefaultValue.GetType().FullName);
                writer.WriteValue(DefaultValue.ToString());
                writer.WriteEndElement();
            }
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            bool is_env = false;
            // Attributes are read first, while the reader is still on the start tag.
            string att = reader.GetAttribute("EnvVar");
            if (att != null)
            {
                is_env = bool.Parse(att);
            }

            UsedDefaultValue = false;
            att = reader.GetAttribute("UsedDef");
            if (att != null)
            {
                UsedDefaultValue = bool.Parse(att);
            }
            // The element must be named after the runtime type.
            string name = GetType().Name;
            // A parameter with no value, variable or default is an empty element, with no end tag.
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement(name);
            if (empty)
            {
                EnvVariableID = null;
                ConstValue = null;
                DefaultValue = null;
                return;
            }
            // Elements are expected in write order: Value or EnvVarID, then DefaultValue, then the
            // end tag.
            if (!is_env)
            {
                if (reader.Name == "Value")
                {
                    string type = reader.GetAttribute("Type");
                    // An empty text is written as an empty element, which ReadElementString reads too.
                    string val = reader.ReadElementString("Value");
                    if (type != null)
                    {
                        // Convert.ChangeType turns the text back into the recorded type, so the
                        // round trip holds for values such as numbers and bools whose ToString
                        // text that conversion accepts.
                        Type vt = Type.GetType(type);
                        ConstValue = Convert.ChangeType(val, vt);
                    }
                    else 
                        ConstValue = null;
                }
                else 
                    ConstValue = null;

                EnvVariableID = null;
            }
            else
            {
                if (reader.Name == "EnvVarID")
                {   
                    EnvVariableID = reader.ReadElementString("EnvVarID");
                }
                else
                    EnvVariableID = null;
                // A variable-based parameter never keeps a constant after loading.
                ConstValue = null;
            }
            if (reader.Name == "DefaultValue")
            {
                string type = reader.GetAttribute("Type");
                string val = reader.ReadElementString("DefaultValue");
                if(type != null)
                {
                    Type vt = Type.GetType(type);
                    DefaultValue = Convert.ChangeType(val, vt);
                }
                else 
                    DefaultValue = null;
            }
            else
                DefaultValue = null;

            // Consumes the end tag, leaving the reader just after this parameter.
            reader.ReadEndElement();
        }
        public override XmlSchema GetSchema()
        {
            return base.GetSchema();
        }
        #endregion
	}
}
