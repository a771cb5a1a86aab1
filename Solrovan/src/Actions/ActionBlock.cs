/*
 * Holds an ordered list of method operations, binds each one to a delegate found by its ID, and
 * runs them in turn, collecting one result per operation. Bind must come first: it fills each
 * operation's Method from an IBindingContext. Execute then takes each parameter value either from
 * its constant or from an IExecuteContext. A failing operation raises OnError, and the Break flag
 * on its event data decides whether the run stops; that flag starts from the operation's IfError
 * setting. Blocks are saved to and loaded from XML files, with the operation list written as a
 * nested list element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using Solrovan.Base;


namespace Solrovan.Actions
{
    /// <summary>
	/// Set of method operations for successive executing
	/// </summary>
    [Serializable]
    public class ActionBlock : Identification, IActionBlock
    {
		#region On Error Event
		/// <summary>
		/// Carries the failed operation and its exception to OnError handlers. Break starts true
		/// only when the operation's IfError is Break, and a handler may change it to stop or
		/// continue the run.
		/// </summary>
		public class OnErrorEventArgs : EventArgs
		{ 
			public OnErrorEventArgs(ActionOperation voperation, Exception ex)
			{
				operation = voperation;
				_break = (operation != null ? (operation.IfError == EIfError.Break) : false);
                errorException = ex;
			}
			bool _break = false;
			public bool Break
			{
				get { return _break; }
				set { _break = value; }
			}
            ActionOperation operation = null;
            public ActionOperation Operation
            {
                get { return operation; }
            }

            Exception errorException = null;
            public Exception ErrorException
            {
                get { return errorException; }
            }
		}
		public delegate void OnErrorEventHandler(object sender, OnErrorEventArgs ex);
		public event OnErrorEventHandler OnError;
		/// <summary>
		/// Calls the handlers only when some are attached; with none, Execute still checks Break,
		/// which keeps its IfError-based value.
		/// </summary>
		private void OnOnError(object sender, OnErrorEventArgs ex)
		{
            if (OnError != null)
                OnError(sender, ex);
		}
		#endregion

        public ActionBlock()
        { }


		/// <summary>
		/// Starts empty, but the setter accepts null and ReadXml sets null when the XML has no
		/// operation list; Execute returns null in that case.
		/// </summary>
		private List<ActionOperation> operations = new List<ActionOperation>();
        /// <summary>
        /// Methods operations
        /// </summary>
        public List<ActionOperation> Operations
        {
            get { return operations; }
            set
            {
                if (operations == value)
                    return;
                operations = value;
            }
        }
        /// <summary>
        /// A null operation returns false and adds nothing; any other goes to the end of the list
        /// and so runs last.
        /// </summary>
        public bool AppendOperation(ActionOperation operation)
        {
            if (operation == null)
                return false;
            Operations.Add(operation);
            return true;
        }

        /// <summary>
        /// Remove method by index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool RemoveOperation(int index)
        {
            // An index outside 0 to Count-1 returns false instead of throwing; with 3 operations,
            // 3 is rejected and 2 removes the last one.
            if (index < 0 || index >= Operations.Count)
                return false;
            Operations.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Looks up each operation's delegate by its ID. An ID the context does not know leaves
        /// that operation's Method as it was, so a still-null Method is reported through OnError
        /// when Execute runs. A null context changes nothing.
        /// </summary>
        public void Bind(IBindingContext context)
        {
            if (context == null)
                return;
            foreach (var operation in Operations)
            {
               DMethod method = context.GetMethod(operation.ID);
                if (method != null)
                    operation.Method = method;
            }
        }

        /// <summary>
        /// Save action in file
        /// </summary>
        /// <param name="filename"></param>
        public void Save(string filename)
        {
            // The serializer is built for the runtime type, so a derived block is written as its
            // own type.
            XmlSerializer s = new XmlSerializer(this.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                s.Serialize(ms, this);
                // CreateNew fails on an existing file, hence the delete. The old file is removed
                // only after Serialize has succeeded.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                using (FileStream fs = new FileStream(filename, FileMode.CreateNew))
                {
                    ms.WriteTo(fs);
                }
            }
        }

        /// <summary>
        /// Load action by filename
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static ActionBlock Load(string filename)
        {
            ActionBlock action = null;
            XmlSerializer s = new XmlSerializer(typeof(ActionBlock));
            // A missing file and a failed deserialization both return null; an exception while
            // opening an existing file is not caught here.
            if (!File.Exists(filename))
                return null;

            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                try
                { 
                    // Method is not serialized, so the loaded operations have no delegates and
                    // Bind has to run before Execute.
                    action = (ActionBlock)s.Deserialize(fs);
                }
                catch
                {
                    action = null;
                }
            }
            return action;
        }

        /// <summary>
        /// Execute action
        /// </summary>
        /// <returns></returns>
        public object[] Execute()
        {
            // Without a context, every parameter that is not a plain non-null constant gets null.
            return Execute(null);
        }

        public object[] Execute(IExecuteContext context)
		{
			if (Operations == null)
                return null;
			ActionOperation operation_is_error = null;
			OnErrorEventArgs e = null;
            // There is one slot per operation, by position. A failed operation leaves its slot
            // null, and a Break leaves every later slot null too. For three operations where the
            // second throws with IfError Continue, the result is r0, null, r2.
            object[] results = new object[Operations.Count];
            int i = 0;
			foreach (ActionOperation operation in Operations)
			{
				try
				{
					operation_is_error = operation;
					// A missing delegate counts as a failure of the operation, so it reaches
					// OnError like any exception thrown by the method.
					if (operation.Method == null)
						throw new Exception(string.Format("The delegate to method of operation \"{0}\" is null, action name \"{1}\"", operation.DisplayName, this.DisplayName));
					Dictionary<string, object> param_values = new Dictionary<string, object>(operation.Params.Count);
					foreach (var key in operation.Params.Keys)
					{
						MethodParam p = operation.Params[key];
						object param_val = null;
                        // A non-null constant is used directly when the parameter neither uses its
                        // default nor names a variable. Every other case asks the context, and
                        // with no context the value stays null.
                        if (!p.UsedDefaultValue && p.EnvVariableID == null && p.ConstValue != null)
                        {
                            param_val = p.ConstValue;
                        }
                        else if (context != null)
                        {
                            param_val = context.GetValue(operation.ID, key, p);
                        }
						param_values.Add(key, param_val);
					}
                    results[i] = operation.Method(param_values);
				}
				catch (Exception ex)
				{
					// Break is computed here from the operation's IfError, and a handler may
					// change it before it is checked.
					e = new OnErrorEventArgs(operation_is_error, ex);
					OnOnError(this, e);
					if (e.Break)
						break;
				}
                // Reached after a success and after a handled error alike, so i stays equal to the
                // operation's position.
                i++;
			}
			operation_is_error = null;
            return results;
		}
        #region Serialization
        /// <summary>
        /// The base fields are written first, then the list as a nested element, which
        /// XmlSerializer names ArrayOfActionOperation; ReadXml searches for that name.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            XmlSerializer s = new XmlSerializer(typeof(List<ActionOperation>));
            s.Serialize(writer, this.operations);
        }

        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            // If no list element follows, operations becomes null rather than empty.
            if (reader.ReadToFollowing("ArrayOfActionOperation"))
            {
                XmlSerializer s = new XmlSerializer(typeof(List<ActionOperation>));
                this.operations = (List<ActionOperation>)s.Deserialize(reader);
            }
            else
                this.operations = null;
            // Consumes the block's own end tag when the reader stops on it, so the caller resumes
            // after this element.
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
