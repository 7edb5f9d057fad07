/*
 * Drives the Draretix bindings across JNI against Java classes that the JavaSide harness defines
 * at run time. Each Java method is backed by a managed callback. The first test records each
 * call's name, signature and arguments, and checks chaining, argument marshalling and that no JNI
 * local references are left behind. The second checks that a wrapper is refused for an object of
 * the wrong class. The third sends a log line from the Java side and checks that it surfaces as
 * the managed event.
 */
using System.Collections.Generic;
using Android.Runtime;
using Com.Draretix.Android.Location;
using Com.Draretix.Android.Log;
using Java.Interop;
using Xunit;

namespace SolsaVia.Tests
{
    /// <summary>The Draretix bindings' calls across JNI. Each test plays the
    /// Java side of the SDK (which is not here) with classes defined on the Java side.</summary>
    public class DraretixBindingTests
    {
        /// <summary>
        /// In JNI descriptor form: a String, two doubles, a float and two booleans, returning the
        /// request so calls can chain.
        /// </summary>
        const string AddGeofenceSignature = "(Ljava/lang/String;DDFZZ)Lcom/draretix/android/location/DsGeofenceRequest;";
        const string RequestUpdatesSignature = "(Landroid/content/Context;Ljava/lang/String;)Lcom/draretix/android/location/DsGeofenceRequest;";
        const string LogSignature = "(Lcom/draretix/android/log/DsLogLevel;Ljava/lang/String;Ljava/lang/String;)V";

        /// <summary>
        /// An empty Context subclass, so that a managed object with a Java peer can be passed as
        /// the context argument.
        /// </summary>
        class AppContext : Android.Content.Context
        {
        }

        [Fact]
        public void GeofenceRequestCallsReachTheJavaSideWithTheirArgumentsAndSignature()
        {
            var calls = new List<(string name, string signature, object[] args)>();
            // The third argument makes the defined class implement the SDK's request interface,
            // which GetObject requires.
            var javaClass = JavaSide.DefineClass("test/draretix/GeofenceRequest", "java/lang/Object", "com/draretix/android/location/DsGeofenceRequest");
            foreach (var (name, signature) in new[] { ("addGeofence", AddGeofenceSignature), ("requestUpdates", RequestUpdatesSignature) })
                javaClass.Method(name, signature, (self, args) => { calls.Add((name, signature, args)); return self; });
            // TransferLocalRef hands the new local reference to the wrapper, so the test holds
            // none of its own.
            var request = Java.Lang.Object.GetObject<IDsGeofenceRequest>(JavaSide.NewReference(JavaSide.NewObject("test/draretix/GeofenceRequest"), false), JniHandleOwnership.TransferLocalRef);
            var context = new AppContext();
            // Taken after setup, so the assertion below counts only references that the two calls
            // leave behind.
            var localReferences = JavaSide.LocalReferenceCount;

            var chained = request.AddGeofence("home", 51.5072, -0.1276, 150f, true, false).RequestUpdates(context, "start trip detection");

            // The object returned from Java maps back to the same managed wrapper instead of a new
            // one.
            Assert.Same(request, chained);
            Assert.Equal(localReferences, JavaSide.LocalReferenceCount);
            Assert.Equal(2, calls.Count);
            Assert.Equal(("addGeofence", AddGeofenceSignature), (calls[0].name, calls[0].signature));
            // The string crosses as a Java object whose Value is the managed text.
            Assert.Equal("home", ((JavaObject)calls[0].args[0]).Value);
            // The numbers and flags arrive as boxed primitives of their exact types (double,
            // double, float, bool, bool), after the first argument.
            Assert.Equal(new object[] { 51.5072, -0.1276, 150f, true, false }, calls[0].args[1..]);
            Assert.Equal(("requestUpdates", RequestUpdatesSignature), (calls[1].name, calls[1].signature));
            // The context crosses as its Java peer, which still points back at the managed
            // AppContext.
            Assert.Same(context, ((JavaObject)calls[1].args[0]).Peer);
            Assert.Equal("start trip detection", ((JavaObject)calls[1].args[1]).Value);
        }

        [Fact]
        public void JavaObjectThatIsNoGeofenceRequestIsNotWrappedAsOne()
        {
            // A plain java.lang.Object, which does not implement the request interface.
            var handle = JavaSide.NewReference(JavaSide.NewObject("java/lang/Object"), false);

            // DoNotTransfer leaves the handle with the test; the cast must fail with the
            // interface's Java name in the message.
            var error = Assert.Throws<System.InvalidCastException>(() => Java.Lang.Object.GetObject<IDsGeofenceRequest>(handle, JniHandleOwnership.DoNotTransfer));

            Assert.Contains("com.draretix.android.location.DsGeofenceRequest", error.Message);
        }

        [Fact]
        public void LogLineThatTheJavaSideSendsArrivesAsTheManagedLogEvent()
        {
            var listeners = new List<JavaObject>();
            // DsLogLevel is defined as a Java enum, and its VERBOSE static field is set so the
            // managed DsLogLevel.Verbose resolves to this very object.
            JavaSide.DefineClass("com/draretix/android/log/DsLogLevel", "java/lang/Enum");
            var verbose = JavaSide.NewObject("com/draretix/android/log/DsLogLevel");
            JavaSide.FindClass("com/draretix/android/log/DsLogLevel").StaticField("VERBOSE", verbose);
            // addListener only records the Java listener it is given, so the test can call it back
            // later as the SDK would.
            JavaSide.DefineClass("com/draretix/android/log/DsLogManager")
                .StaticMethod("addListener", "(Lcom/draretix/android/log/DsLogListener;)V", (self, args) => { listeners.Add((JavaObject)args[0]); return null; });
            var sender = new object();
            var received = new List<(object sender, DsLogEventArgs args)>();
            // The implementor carries the sender that every event it raises reports.
            var listener = new IDsLogListenerImplementor(sender);
            listener.Handler += (s, e) => received.Add((s, e));

            DsLogManager.AddListener(listener);
            // Each listener that reached the Java side is called with the log level, source and
            // message strings.
            foreach (var javaListener in listeners)
                JavaSide.Call(javaListener, "log", LogSignature, verbose, JavaSide.NewString("TripDetector"), JavaSide.NewString("trip started"));

            // The call must raise exactly one managed event, with the level, source and message
            // carried over unchanged.
            var (from, line) = Assert.Single(received);
            Assert.Same(sender, from);
            Assert.Same(DsLogLevel.Verbose, line.Level);
            Assert.Equal("TripDetector", line.Source);
            Assert.Equal("trip started", line.Message);
        }
    }
}
