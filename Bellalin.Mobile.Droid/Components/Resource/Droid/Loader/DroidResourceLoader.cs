/*
 * Returns the full text of one shipped asset, opening and closing a new stream on each call.
 */
using System;
using System.IO;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Resource.Droid.Loader
{
    /// <summary>Reads files the app ships in its Assets folder (AssetManager).</summary>
    public class DroidResourceLoader : IResourceLoader
    {
        public string LoadText(string assetName)
        {
            // Empty and whitespace-only names also raise ArgumentNullException, not only null.
            if (string.IsNullOrWhiteSpace(assetName)) throw new ArgumentNullException(nameof(assetName));
            // StreamReader decodes as UTF-8 unless the asset starts with a byte-order mark.
            using (var stream = AndroidApp.Context.Assets.Open(assetName))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
