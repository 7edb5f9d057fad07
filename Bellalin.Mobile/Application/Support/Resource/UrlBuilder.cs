using System;

namespace Bellalin.Mobile.Application.Support.Resource
{
    /// <summary>
    /// Builds an absolute address from a base address and a path.
    /// </summary>
    public class UrlBuilder
    {
        private string _path;

        public UrlBuilder WithPath(string path)
        {
            _path = path;
            return this;
        }

        public Uri Build(string baseUrl) => UriConcatenator.CreateUri(baseUrl, _path);
    }
}
