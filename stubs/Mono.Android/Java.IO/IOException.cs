// Stand-in of java.io.IOException and FileNotFoundException (host stand-in, plain): as Xamarin
// surfaces them, managed IOExceptions.
namespace Java.IO
{
    public class IOException : System.IO.IOException
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException()
        {
        }

        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}
