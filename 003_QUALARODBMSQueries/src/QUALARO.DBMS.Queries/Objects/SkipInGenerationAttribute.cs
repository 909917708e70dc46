using System;

namespace QUALARO.DBMS.Queries
{
    /// <summary>
    /// Marks a member that generated code leaves out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
    internal sealed class SkipInGenerationAttribute : Attribute
    {
    }
}
