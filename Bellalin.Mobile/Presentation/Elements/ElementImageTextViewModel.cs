/*
 * Immutable image-and-text element; every value is fixed in the constructor.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// Text with a leading image; the parts listed in BoldText are shown bold.
    /// </summary>
    public class ElementImageTextViewModel : ElementViewModel
    {
        /// <summary>
        /// Only the image and the text are required; style, bold parts, margins and image size have
        /// defaults.
        /// </summary>
        public ElementImageTextViewModel(ImageData image,
            string text,
            ElementTextStyle textStyle = ElementTextStyle.Default,
            IList<string> boldText = null,
            ElementMargins? margins = null,
            LeadingImageSize imageSize = LeadingImageSize.Default)
            : base(margins)
        {
            Image = image;
            Text = text;
            TextStyle = textStyle;
            // A null list becomes empty, so BoldText is never null and an empty list means no bold
            // parts.
            BoldText = boldText ?? new List<string>();
            ImageSize = imageSize;
        }

        public ImageData Image { get; }

        public string Text { get; }

        public ElementTextStyle TextStyle { get; }

        public IList<string> BoldText { get; }

        /// <summary>
        /// Size of the leading image, Default unless one is given.
        /// </summary>
        public LeadingImageSize ImageSize { get; }
    }
}
