// Stand-in of java.io.Serializable's binding (host stand-in, plain).
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/Serializable", "", "Java.IO.ISerializableInvoker")]
    public interface ISerializable : IJavaObject
    {
    }
}
