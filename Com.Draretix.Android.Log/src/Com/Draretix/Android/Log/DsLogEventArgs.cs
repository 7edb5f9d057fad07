/*
 * Immutable record of one log call's level, source and message, handed to
 * EventHandler<DsLogEventArgs> subscribers; the values are set once in the constructor and exposed
 * read-only.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Draretix.Android.Log
{
    public class DsLogEventArgs : EventArgs
	{
		private DsLogLevel level;
		private string source;
		private string message;

		public DsLogEventArgs(DsLogLevel level, string source, string message)
		{
			this.level = level;
			this.source = source;
			this.message = message;
		}

		public DsLogLevel Level => level;

		public string Source => source;

		public string Message => message;
	}
}
