// Stand-in of java.io.File's binding (host stand-in, plain): a path on the host's file system.
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object, ISerializable
    {
        readonly string path;

        protected File(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public File(string pathname)
        {
            path = pathname ?? throw new ArgumentNullException(nameof(pathname));
        }

        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        public File(string parent, string child) : this(System.IO.Path.Combine(parent ?? string.Empty, child))
        {
        }

        public string Path => path;

        public string AbsolutePath => path == null ? null : System.IO.Path.GetFullPath(path);

        public string CanonicalPath => AbsolutePath;

        public string Name => System.IO.Path.GetFileName(path);

        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);

        public File ParentFile => Parent == null ? null : new File(Parent);

        public bool Exists() => System.IO.File.Exists(path) || System.IO.Directory.Exists(path);

        public bool IsDirectory => System.IO.Directory.Exists(path);

        public bool IsFile => System.IO.File.Exists(path);

        public long Length() => IsFile ? new System.IO.FileInfo(path).Length : 0;

        public bool Mkdirs()
        {
            if (IsDirectory)
                return false;
            System.IO.Directory.CreateDirectory(path);
            return true;
        }

        /// <summary>
        /// Missing parent directories are created here too, while Java's mkdir creates only the
        /// last one and returns false when a parent is missing.
        /// </summary>
        public bool Mkdir() => Mkdirs();

        public bool Delete()
        {
            if (IsFile)
            {
                System.IO.File.Delete(path);
                return true;
            }
            if (IsDirectory)
            {
                // A directory that is not empty makes this throw an IOException, where Java's
                // delete returns false.
                System.IO.Directory.Delete(path);
                return true;
            }
            return false;
        }

        public string[] List() => IsDirectory ? Array.ConvertAll(System.IO.Directory.GetFileSystemEntries(path), System.IO.Path.GetFileName) : null;

        public File[] ListFiles() => IsDirectory ? Array.ConvertAll(System.IO.Directory.GetFileSystemEntries(path), p => new File(p)) : null;

        public override string ToString() => path ?? base.ToString();
    }
}
