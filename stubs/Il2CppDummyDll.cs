// Stand-in for the dump tool's attribute assembly (namespace Il2CppDummyDll). The attributes only
// carry the original build's metadata as strings; nothing reads them.
using System;

namespace Il2CppDummyDll
{
    public class TokenAttribute : Attribute
    {
        public string Token { get; set; }
    }

    public class AddressAttribute : Attribute
    {
        public string RVA { get; set; }

        public string Offset { get; set; }

        public string VA { get; set; }

        public string Slot { get; set; }
    }

    public class FieldOffsetAttribute : Attribute
    {
        public string Offset { get; set; }
    }
}
