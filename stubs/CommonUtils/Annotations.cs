// Stand-in for the maker's CommonUtils.Annotations: the code-analysis marker the parts put on
// members that never hold null. It has no effect at run time.
using System;

namespace CommonUtils.Annotations
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Method)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
