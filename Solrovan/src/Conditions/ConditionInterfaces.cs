using System.Collections.Generic;

namespace Solrovan.Conditions
{
    /// <summary>
    /// The operator that joins an item to the next one in its group. The order is the order of
    /// the editor's combo, where None, offered on the last item only, comes last.
    /// </summary>
    public enum ELogicOperarions
    {
        And,
        Or,
        None
    }

    public interface IConditionItem
    {
        ELogicOperarions NextOperation { get; set; }
    }

    public interface IConditionGroup : IConditionItem
    {
        List<ConditionItem> Nodes { get; set; }
        void Add(ConditionItem item);
    }

    public interface IConditionExpression : IConditionItem
    {
        string VarName { get; set; }
        bool GetResult(Base.IVariablesContext source, out bool error);
    }

    public interface ICondition
    {
        bool Check(Base.IVariablesContext source, out bool error);
        void Save(string filename);
    }

    /// <summary>
    /// One typed comparison: its editor control and its result against the variables.
    /// </summary>
    public interface ICalcExpression
    {
        CalcExpressionUserControl ExpEditorUserControl { get; }
        bool GetResult(Base.IVariablesContext source, out bool error);
    }
}
