/*
 * Module-only attribute whose constructor takes a version number and stores nothing.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : System.Attribute
    {
        public RefSafetyRulesAttribute(int version)
        {
        }
    }
}
