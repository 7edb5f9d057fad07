using System;

namespace Bellalin.Mobile.Application.Support.Resource
{
    public static class UriConcatenator
    {
        /// <summary>
        /// Joins a base address and a path with exactly one '/' between them.
        /// </summary>
        public static Uri CreateUri(string baseUri, string path)
        {
            if (baseUri == null) throw new ArgumentNullException(nameof(baseUri));
            if (string.IsNullOrEmpty(path))
                return new Uri(baseUri, UriKind.Absolute);
            return new Uri(baseUri.TrimEnd('/') + "/" + path.TrimStart('/'), UriKind.Absolute);
        }
    }
}
