/*
 * Delegate shape for JNI callbacks: environment, receiver and three references, returning nothing.
 */
using System;

internal delegate void _JniMarshal_PPLLL_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
