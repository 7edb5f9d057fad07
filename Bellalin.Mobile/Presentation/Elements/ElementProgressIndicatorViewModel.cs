using System.Collections.Generic;

namespace Bellalin.Mobile.Presentation.Elements
{
    /// <summary>
    /// The steps of a journey with the current one marked; CurrentStep counts from 1.
    /// </summary>
    public class ElementProgressIndicatorViewModel : ElementViewModel
    {
        public ElementProgressIndicatorViewModel(IList<string> stepTitles, int currentStep, ElementMargins? margins = null)
            : base(margins)
        {
            StepTitles = stepTitles ?? new List<string>();
            CurrentStep = currentStep;
        }

        public IList<string> StepTitles { get; }

        public int CurrentStep { get; }
    }
}
