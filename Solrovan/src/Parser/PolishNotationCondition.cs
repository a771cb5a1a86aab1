using System;
using System.Collections.Generic;

namespace Solrovan.Parser
{
    public enum StringFilterResult
    {
        True,
        False,
        Error
    }

    /// <summary>
    /// A logical filter over a string, kept in reverse Polish notation. Terms are words: "w" or
    /// "+w" holds when the input contains w (case is ignored), "-w" when it does not, so a bare
    /// "+" is always true and a bare "-" always false. Terms join with "&amp;" (and) and "|" (or);
    /// "&amp;" binds tighter than "|", parentheses group, and terms side by side are joined by
    /// "&amp;". An operator that lacks a side, as before ")" or at the end, and an empty group "()"
    /// are left out. An unbalanced parenthesis or a null expression is an error, and an
    /// expression with no terms is false.
    /// </summary>
    public class PolishNotationCondition
    {
        private const string OpAnd = "&";
        private const string OpOr = "|";

        private string expression;
        private int pos;
        private bool unbalanced = false;
        // Terms ("+w" or "-w") and operators in reverse Polish order; null when not valid.
        private List<string> rpn = null;

        public PolishNotationCondition(string expression)
        {
            if (expression == null)
                return;
            this.expression = expression;
            pos = 0;
            List<string> result = ParseOr();
            // A ")" left over, or a "(" never closed, makes the expression not valid.
            if (Peek() == '\0' && !unbalanced)
                rpn = result;
        }

        /// <summary>
        /// Error for a null input or an expression that is not valid.
        /// </summary>
        public StringFilterResult ExpResult(string input)
        {
            if (rpn == null || input == null)
                return StringFilterResult.Error;
            if (rpn.Count == 0)
                return StringFilterResult.False;
            Stack<bool> stack = new Stack<bool>();
            foreach (string item in rpn)
            {
                if (item == OpAnd || item == OpOr)
                {
                    bool right = stack.Pop();
                    bool left = stack.Pop();
                    stack.Push(item == OpAnd ? (left && right) : (left || right));
                }
                else
                {
                    bool contains = input.IndexOf(item.Substring(1), StringComparison.OrdinalIgnoreCase) >= 0;
                    stack.Push(item[0] == '+' ? contains : !contains);
                }
            }
            return stack.Pop() ? StringFilterResult.True : StringFilterResult.False;
        }

        #region Parsing
        private char Peek()
        {
            while (pos < expression.Length && char.IsWhiteSpace(expression[pos]))
                pos++;
            return (pos < expression.Length) ? expression[pos] : '\0';
        }

        private static List<string> Join(List<string> left, List<string> right, string op)
        {
            if (left.Count == 0)
                return right;
            if (right.Count == 0)
                return left;
            left.AddRange(right);
            left.Add(op);
            return left;
        }

        private List<string> ParseOr()
        {
            List<string> result = ParseAnd();
            while (Peek() == '|')
            {
                pos++;
                result = Join(result, ParseAnd(), OpOr);
            }
            return result;
        }

        private List<string> ParseAnd()
        {
            List<string> result = ParseUnit();
            while (true)
            {
                char c = Peek();
                if (c == '\0' || c == '|' || c == ')')
                    return result;
                if (c == '&')
                    pos++;
                result = Join(result, ParseUnit(), OpAnd);
            }
        }

        /// <summary>
        /// A term or a group; empty where an operator, ")" or the end comes first.
        /// </summary>
        private List<string> ParseUnit()
        {
            List<string> result = new List<string>();
            char c = Peek();
            if (c == '\0' || c == '|' || c == '&' || c == ')')
                return result;
            if (c == '(')
            {
                pos++;
                result = ParseOr();
                if (Peek() == ')')
                    pos++;
                else
                    unbalanced = true;
                return result;
            }
            char sign = '+';
            if (c == '+' || c == '-')
            {
                sign = c;
                pos++;
            }
            int start = pos;
            while (pos < expression.Length && !char.IsWhiteSpace(expression[pos]) && "&|()".IndexOf(expression[pos]) < 0)
                pos++;
            result.Add(sign + expression.Substring(start, pos - start));
            return result;
        }
        #endregion
    }
}
