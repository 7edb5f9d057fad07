using System;

namespace Bellalin.Mobile.Presentation.Elements
{
    public enum ImageSource
    {
        AbsoluteUrl,
        BuiltIn,
        BundledImage,
        EmbeddedResources,
        Local,
        Remote,
        RemoteUrl,
        ResourceName,
        Static,
        Uri,
    }
}
