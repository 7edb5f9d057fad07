// Stand-in of android.content.ContextWrapper (host stand-in, plain).
using System;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// Android's ContextWrapper forwards each call to its base; here no member reads the base.
    /// </summary>
    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        Context baseContext;

        public ContextWrapper(Context @base)
        {
            baseContext = @base;
        }

        protected ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context BaseContext => baseContext;

        protected virtual void AttachBaseContext(Context @base)
        {
            if (baseContext != null && baseContext != @base)
                throw new InvalidOperationException("Base context already set");
            baseContext = @base;
        }

        internal void Attach(Context @base) => AttachBaseContext(@base);
    }
}
