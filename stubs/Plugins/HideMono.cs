// Stands in for the HideMono attribute of the build's code-protection tool, which marks the
// methods it hides in the shipped assembly. It changes nothing at run time.
using System;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property)]
public sealed class HideMonoAttribute : Attribute
{
}
