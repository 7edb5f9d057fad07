// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message) { }
        public MvxException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Thrown when the IoC provider cannot resolve or construct a type.</summary>
    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string message) : base(message) { }
        public MvxIoCResolveException(string message, Exception innerException) : base(message, innerException) { }
    }
}
