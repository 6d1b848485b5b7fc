/*
 * Repeatable assembly-level attribute whose constructor takes a namespace string and stores
 * nothing.
 */
using System;

namespace vc.cppcli.attributes.ae
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}
