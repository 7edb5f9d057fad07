// Stand-in of java.lang.CharSequence, java.lang.String and java.lang.Runnable's bindings (host stand-in, plain).
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value) : base(Android.Runtime.JNIEnv.NewString(value ?? string.Empty), JniHandleOwnership.TransferLocalRef)
        {
            this.value = value ?? string.Empty;
        }

        internal String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            value = handle == IntPtr.Zero ? string.Empty : (string)Java.Interop.JavaSide.Deref(handle).Value;
        }

        /// <summary>
        /// CharAt and SubSequenceFormatted index the managed string, so a bad index throws the .NET
        /// out-of-range exceptions, unlike the binding, which calls Java and surfaces
        /// Java.Lang.StringIndexOutOfBoundsException.
        /// </summary>
        public char CharAt(int index) => value[index];

        public int Length() => value.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));

        public override string ToString() => value;

        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class CharSequence
    {
        public static ICharSequence[] ArrayFromStringArray(string[] values)
        {
            if (values == null)
                return null;
            var result = new ICharSequence[values.Length];
            for (var i = 0; i < values.Length; i++)
                result[i] = values[i] == null ? null : new String(values[i]);
            return result;
        }
    }

    public static class StringExtensions
    {
        public static ICharSequence ToCharSequence(this string text) => text == null ? null : new String(text);
    }

    [Register("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    [Register("mono/java/lang/Runnable")]
    public sealed class Runnable : Object, IRunnable
    {
        readonly Action action;

        public Runnable(Action handler)
        {
            action = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Run() => action();
    }
}
