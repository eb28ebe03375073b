// Stand-in for Il2CppDummyDll: the attributes that an IL2CPP dump leaves on its classes, which do nothing.
using System;

namespace Il2CppDummyDll
{
    public class TokenAttribute : Attribute { public string Token; }
    public class AddressAttribute : Attribute { public string RVA, Offset, VA; }
    public class FieldOffsetAttribute : Attribute { public string Offset; }
}
