// Stand-in for the Cpp2ILInjected attributes that the decompiler put on the protocol messages
// (metadata token, native address, field offset). They carry data only.
using System;

namespace Cpp2ILInjected
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TokenAttribute : Attribute { public string Token; }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class AddressAttribute : Attribute { public string RVA; public string Offset; public string Length; public string Slot; }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class FieldOffsetAttribute : Attribute { public string Offset; }
}
