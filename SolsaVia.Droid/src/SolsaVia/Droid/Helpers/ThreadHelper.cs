/*
 * Queues an action on the main looper, at once or after the given delay in milliseconds, even when
 * the caller is already on that thread.
 */
using System;
using Android.OS;

namespace SolsaVia.Droid.Helpers
{
	public static class ThreadHelper
	{
		public static void RunOnUiThread(Action action, long? delay = null)
		{
			if (delay is null)
			{
				var handler = new Handler(Looper.MainLooper);
				handler.Post(action);
			}
			else
			{
				var handler = new Handler(Looper.MainLooper);
				handler.PostDelayed(action, (long)delay);
			}
		}
	}
}
