using System.Collections.Generic;

namespace Solrovan.Base
{
    /// <summary>
    /// What an operation does when its method throws. Saved by name.
    /// </summary>
    public enum EIfError
    {
        Continue,
        Break
    }

    /// <summary>
    /// Where a parameter's value comes from: the default value, an environment variable or a
    /// constant.
    /// </summary>
    public interface IMethodParam
    {
        bool UsedDefaultValue { get; }
        object DefaultValue { get; }
        string EnvVariableID { get; }
        object ConstValue { get; }
    }

    /// <summary>
    /// One parameter of a method that the action editor offers: its key, its caption and its
    /// default value.
    /// </summary>
    public interface IMethodParamDescription
    {
        string Name { get; }
        string Displayed { get; }
        object GetDefaultValue();
    }

    public interface IActionOperation
    {
        string ID { get; set; }
        EIfError IfError { get; set; }
        DMethod Method { get; set; }
    }

    public interface IActionBlock
    {
        void Bind(IBindingContext context);
        object[] Execute(IExecuteContext context);
        void Save(string filename);
    }

    /// <summary>
    /// A method that the action editor offers: Name becomes the operation ID.
    /// </summary>
    public class MethodDescription
    {
        public string Name { get; set; }
        public string Displayed { get; set; }
        public List<IMethodParamDescription> Parameters { get; set; }

        public MethodDescription()
        {
            Parameters = new List<IMethodParamDescription>();
        }
    }

    /// <summary>
    /// A parameter description with a fixed default value; the value's type is the type of the
    /// parameter's constants.
    /// </summary>
    public class MethodParamDescription : IMethodParamDescription
    {
        public string Name { get; set; }
        public string Displayed { get; set; }
        public object DefaultValue { get; set; }

        public object GetDefaultValue()
        {
            return DefaultValue;
        }
    }
}
