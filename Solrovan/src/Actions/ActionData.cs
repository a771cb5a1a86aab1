/*
 * Supplies delegates and parameter values to an action block. As the binding context it returns
 * the delegate registered for an operation ID. As the execution context it resolves a parameter
 * from its default, from an environment variable or from its constant, in that order of priority.
 */
using System.Collections.Generic;
using Solrovan.Base;

namespace Solrovan.Actions
{
    public class ActionData:IBindingContext, IExecuteContext
    {
        protected Dictionary<string, DMethod> methods = new Dictionary<string, DMethod>();

        protected IVariablesContext environmentVariables;
        public IVariablesContext EnvironmentVariables
        {
            get { return environmentVariables; }
            set
            {
                if (environmentVariables == value)
                    return;
                environmentVariables = value;
            }
        }
        #region IBindingContext, IExecuteContext Members
        public DMethod GetMethod(string operation_id)
        {
            if (!methods.ContainsKey(operation_id))
                return null;
            return methods[operation_id];
        }

        public object GetValue(string operation_id, string param_id, IMethodParam param)
        {
            if (param == null)
                return null;
            // A default wins over a variable. A variable ID with no environment set falls through
            // to the constant.
            if (param.UsedDefaultValue)
                return param.DefaultValue;
            else if (param.EnvVariableID != null)
            {
                if (this.EnvironmentVariables != null)
                    return this.EnvironmentVariables.GetValue(param.EnvVariableID);
            }
            return param.ConstValue;
        }
        #endregion

        public void AddOperationMethod(string operation, DMethod method)
        {
            // Only the first delegate registered for an ID is kept; a later one for the same ID is
            // ignored.
            if (methods.ContainsKey(operation))
                return;
            methods.Add(operation, method);
        }
    }
}
