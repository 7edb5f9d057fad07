// Stand-in of java.lang.Thread's binding (host stand-in, plain): the few static members called.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Thread", DoNotGenerateAcw = true)]
    public class Thread : Object
    {
        readonly System.Threading.Thread thread;

        Thread(System.Threading.Thread thread)
        {
            this.thread = thread;
        }

        public static Thread CurrentThread() => new Thread(System.Threading.Thread.CurrentThread);

        /// <summary>
        /// Gives the managed thread id in this stub, not the Java thread id the binding returns.
        /// </summary>
        public long Id => thread.ManagedThreadId;

        public string Name => thread.Name;

        public static void Sleep(long millis) => System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(millis));

        public override bool Equals(object obj) => obj is Thread other && other.thread == thread;

        public override int GetHashCode() => thread.GetHashCode();
    }
}
