namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// A bundled animation, named by its file, played once or looped.
    /// </summary>
    public class ElementAnimationViewModel : ElementViewModel
    {
        public ElementAnimationViewModel(string animationFileName, bool loop, ElementMargins? margins = null)
            : base(margins)
        {
            AnimationFileName = animationFileName;
            Loop = loop;
        }

        public string AnimationFileName { get; }

        public bool Loop { get; }
    }
}
