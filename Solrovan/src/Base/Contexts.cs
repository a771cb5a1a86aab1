using System.Collections.Generic;

namespace Solrovan.Base
{
    /// <summary>
    /// Values of named variables, read by conditions and by action parameters that take an
    /// environment variable.
    /// </summary>
    public interface IVariablesContext
    {
        object GetValue(string name);
    }

    /// <summary>
    /// A method that an action operation calls, with its parameter values by parameter key.
    /// </summary>
    public delegate object DMethod(Dictionary<string, object> parameters);

    /// <summary>
    /// Gives the method for an operation ID, or null when there is none.
    /// </summary>
    public interface IBindingContext
    {
        DMethod GetMethod(string operation_id);
    }

    /// <summary>
    /// Resolves the value of a parameter that is not a plain constant.
    /// </summary>
    public interface IExecuteContext
    {
        object GetValue(string operation_id, string param_id, IMethodParam param);
    }

    /// <summary>
    /// An editor row or page that can tell whether what it holds is complete and valid.
    /// </summary>
    public interface IIsCorrect
    {
        bool IsCorrect { get; }
    }
}
