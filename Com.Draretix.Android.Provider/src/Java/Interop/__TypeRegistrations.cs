/*
 * Registers package mappings with the type manager, here using empty name and converter arrays,
 * and resolves Java type names to managed types.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
					},
					new Converter<string, Type> [] {
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// This returns null when no mapping matches, and otherwise Type.GetType resolves the
			// name.
			if (managedType == null)
				return null;
			return Type.GetType (managedType);
		}
	}
}
