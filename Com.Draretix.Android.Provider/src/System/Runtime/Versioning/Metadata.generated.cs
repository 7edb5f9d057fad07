/*
 * Declares a local SupportedOSPlatformAttribute whose applications are dropped from the compiled
 * output unless a NEVER symbol is defined, and whose constructor ignores its argument.
 */
using System;
using System.Runtime.Versioning;

namespace System.Runtime.Versioning {

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Event | AttributeTargets.Method | AttributeTargets.Module | AttributeTargets.Property | AttributeTargets.Struct, AllowMultiple=true, Inherited=false)]
	[System.Diagnostics.Conditional ("NEVER")]
	sealed class SupportedOSPlatformAttribute : Attribute {
		public SupportedOSPlatformAttribute (string platformName)
		{
		}
	}
}
