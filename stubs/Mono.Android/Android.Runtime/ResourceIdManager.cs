// Stand-in of Android.Runtime.ResourceIdManager, PreserveAttribute and JavaCast (host stand-in, plain).
using System;
using Android.Runtime;

namespace Android.Runtime
{
    /// <summary>On Android this copies the app's resource ids into library Resource classes; here
    /// every assembly already holds final ids, so there is nothing to update.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    public static class Extensions
    {
        /// <summary>The object as another Java type (a cast here: the stand-in's peers are the
        /// managed objects themselves).</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
                return null;
            if (instance is TResult typed)
                return typed;
            return Java.Lang.Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer);
        }
    }
}
