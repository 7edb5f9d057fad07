/*
 * Shared base for contact-detail screens. SetUp first reports the screen's analytics page tag and
 * then asks the subclass for its sections. It publishes them through Sections, which raises a
 * change notification.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Analytics;
using SolsaVia.Core.ViewModels.Support.ContactUs.Detail.Sections;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.ViewModels.Support.ContactUs.Detail
{
    public abstract class BaseContactUsDetailViewModel : BaseSolsaViaViewModel
    {
        private IList<BaseContactUsDetailSectionViewModel> _sections;

        public abstract string Title { get; }

        public IList<BaseContactUsDetailSectionViewModel> Sections
        {
            get { return _sections; }
            private set
            {
                _sections = value;
                RaisePropertyChanged(() => Sections);
            }
        }

        protected abstract string PageTagSuffix { get; }

        protected BaseContactUsDetailViewModel(IAnalyticsTracker analyticsTracker) : base(analyticsTracker)
        {
        }

        public void SetUp()
        {
            AnalyticsTracker.ReportAppState(GetPageTag());
            Sections = CreateSectionList();
        }

        protected string GetFormattedTag(string tagSuffix)
        {
            // Builds action tags under the page tag: for page tag P and suffix S, the result is
            // P|S. The page tag itself is the contact-details prefix followed by the subclass's
            // PageTagSuffix.
            return $"{GetPageTag()}|{tagSuffix}";
        }

        private string GetPageTag()
        {
            return StringResources.Analytics.SupportTags.ContactUsDetailsTagPrefix + PageTagSuffix;
        }

        protected abstract IList<BaseContactUsDetailSectionViewModel> CreateSectionList();
    }
}
