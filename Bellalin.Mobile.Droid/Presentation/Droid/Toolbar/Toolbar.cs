/*
 * An AppCompat toolbar subclass that remembers the ToolbarStyle last passed to ApplyStyle. The
 * three constructors only forward to the base, covering creation from code, inflation from a
 * layout and wrapping an existing Java instance by its JNI handle.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Bellalin.Mobile.Presentation.Droid.Toolbar
{
    /// <summary>
    /// The framework's toolbar: an AppCompat toolbar that screens style with a ToolbarStyle.
    /// </summary>
    public class Toolbar : AndroidX.AppCompat.Widget.Toolbar
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Null until ApplyStyle is called.
        /// </summary>
        public Style.ToolbarStyle ToolbarStyle { get; private set; }

        public void ApplyStyle(Style.ToolbarStyle style)
        {
            ToolbarStyle = style;
        }
    }
}
