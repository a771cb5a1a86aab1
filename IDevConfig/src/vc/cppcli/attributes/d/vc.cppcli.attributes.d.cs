/*
 * Defines an attribute allowed only on assemblies, repeatable there, whose constructor discards
 * the string it receives.
 */
using System;

namespace vc.cppcli.attributes.d
{
    [AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string nameSpace)
        {
        }
    }

}
