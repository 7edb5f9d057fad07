using System;

// JNI callback shapes of the geofence request's natives: env and receiver, then the arguments
// (L = object reference, F = float, D = double, Z = boolean), returning an object reference.
internal delegate IntPtr _JniMarshal_PPLLFZZ_L(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, float p2, bool p3, bool p4);
internal delegate IntPtr _JniMarshal_PPLDDFZZ_L(IntPtr jnienv, IntPtr klass, IntPtr p0, double p1, double p2, float p3, bool p4, bool p5);
internal delegate IntPtr _JniMarshal_PPLL_L(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate IntPtr _JniMarshal_PPL_L(IntPtr jnienv, IntPtr klass, IntPtr p0);
