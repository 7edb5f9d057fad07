/*
 * Registers an empty package list and an empty converter list with TypeManager.
 */
using System;

namespace Java.Interop
{
    internal class __TypeRegistrations
    {
        public static void RegisterPackages()
        {
            TypeManager.RegisterPackages(new string[0], new Converter<string, Type>[0]);
        }
    }
}
