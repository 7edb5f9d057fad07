using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Bellalin.Mobile.Application.Support.Logging
{
    /// <summary>
    /// Developer log, written to standard error (standard output is the host's screen dump).
    /// </summary>
    public static class Logger
    {
        private static readonly object Gate = new object();

        /// <summary>
        /// The source (e.g. the calling method's name) is written before the message.
        /// </summary>
        public static void Log(string message, string source) => Log($"{source}: {message}");

        /// <summary>
        /// A trace line naming the calling method, file and line (filled in by the compiler).
        /// </summary>
        public static void Log([CallerLineNumber] int lineNumber = 0, [CallerMemberName] string memberName = null, [CallerFilePath] string filePath = null)
            => Log($"{Path.GetFileNameWithoutExtension(filePath ?? string.Empty)}.{memberName} (line {lineNumber})");

        public static void Log(string message, Exception exception = null)
        {
            var line = $"[{DateTime.Now:HH:mm:ss.fff}] {message}";
            if (exception != null)
                line += Environment.NewLine + exception;
            lock (Gate)
            {
                Console.Error.WriteLine(line);
            }
        }
    }
}
