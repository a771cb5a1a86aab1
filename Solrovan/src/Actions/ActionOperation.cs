/*
 * Describes one step of an action block: a method ID, a delegate to call, a set of named
 * parameters and an IfError choice that sets whether a run stops by default when this step fails.
 * Constructors build the parameter set from raw values, from an existing dictionary or from a
 * list, generating random keys where no names are given. XML holds the base fields, IfError and
 * the parameters but not the delegate, so after loading the delegate must be bound again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrovan.Base;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using Solrovan.Serialization;


namespace Solrovan.Actions
{
    /// <summary>
	/// Method operation
	/// </summary>
    [Serializable]
    public class ActionOperation : Identification, IActionOperation
    {
        public ActionOperation()
            : base()
        { }
        /// <summary>
        /// A null array leaves the operation without an ID, Params or Method. Each value becomes a
        /// constant parameter, even a string, because p is typed object and so picks the
        /// MethodParam(object) constructor. Keys are Param_ followed by a random file name.
        /// </summary>
        public ActionOperation(string id, DMethod method, params object[] parameters)
            : this()
        {
            if (parameters == null)
                return;
            ID = id;
            Params = new SerDictionary<string, MethodParam>();
            Method = method;
            foreach (var p in parameters)
            {
                MethodParam prm = new MethodParam(p);
                Params.Add("Param_" + System.IO.Path.GetRandomFileName(), prm);
            }
        }
        public ActionOperation(DMethod method, params object[] parameters)
            : this("Oper_" + System.IO.Path.GetRandomFileName(), method, parameters)
        { }

        public ActionOperation(string id, DMethod method, Dictionary<string, MethodParam> parameters)
            : this()
        {
            if (parameters == null)
                return;
            ID = id;
            Params = new SerDictionary<string, MethodParam>();
            Method = method;
            // The entries go into a new SerDictionary, but the MethodParam objects themselves are
            // shared with the given dictionary.
            foreach (string key in parameters.Keys)
            {
                MethodParam prm = parameters[key];
                Params.Add(key, prm);
            }
        }
        /// <summary>
        /// Each list item gets its own random key.
        /// </summary>
        public ActionOperation(DMethod method, List<MethodParam> list)
            : this("Oper_" + System.IO.Path.GetRandomFileName(), method, list.ToDictionary(p => "Param_" + System.IO.Path.GetRandomFileName()))
        { }
        public MethodParam[] GetParams()
        {
            if (Params == null)
                return null;
            MethodParam[] parameters = new MethodParam[Params.Count];
            Params.Values.CopyTo(parameters, 0);
            return parameters;
        }
        /// <summary>
        /// The editor's Name column shows an operation through this text.
        /// </summary>
        public override string ToString()
        {
            if (DisplayName != null)
                return DisplayName;
            return ID;
        }

        #region Properties
        private SerDictionary<string, MethodParam> _params = null;
        public SerDictionary<string, MethodParam> Params
        {
            get { return _params; }
            set
            {
                if (_params == value)
                    return;

                _params = value;
            }
        }
        private EIfError goto_iferror = EIfError.Continue;
        public EIfError IfError
        {
            get { return goto_iferror; }
            set { goto_iferror = value; }
        }

        [XmlIgnore]
        private DMethod method;
        [XmlIgnore]
        public DMethod Method
        {
            get { return method; }
            set
            {
                if (method == value)
                    return;
                method = value;
            }
        }
        #endregion

        #region Serialization
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // IfError is stored by name and parsed back with Enum.Parse; when the attribute is
            // missing, ReadXml uses Continue.
            writer.WriteAttributeString("IfError", IfError.ToString());
            XmlSerializer s = new XmlSerializer(typeof(SerDictionary<string, MethodParam>));
            s.Serialize(writer, Params);
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            string att = reader.GetAttribute("IfError");
            if (att != null)
                IfError = (EIfError)Enum.Parse(typeof(EIfError), att);
            else
                IfError = EIfError.Continue;
            // If no Dictionary element follows, the parameters keep their current value.
            if (reader.ReadToFollowing("Dictionary"))
            {
                XmlSerializer s = new XmlSerializer(typeof(SerDictionary<string, MethodParam>));
                _params = (SerDictionary<string, MethodParam>)s.Deserialize(reader);
            }
            if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                reader.Skip();
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }
        #endregion
    }
}
