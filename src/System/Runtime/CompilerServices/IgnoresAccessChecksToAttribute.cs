/*
 * Declares an internal assembly-level attribute that may be applied several times, each naming an
 * assembly.
 */
namespace System.Runtime.CompilerServices;

[AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
internal sealed class IgnoresAccessChecksToAttribute : Attribute
{
    public IgnoresAccessChecksToAttribute(string assemblyName)
    {
    }
}
