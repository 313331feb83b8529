// Stand-in for Mono.Android's Java.Interop: the TypeManager that a binding's __TypeRegistrations
// registers its Java-to-managed type maps with. Nothing asks it for a type here.
using System;

namespace Java.Interop
{
    public static class TypeManager
    {
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            return null;
        }
    }
}
