using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.DisplayData
{
    /// <summary>
    /// Base of every item shown in a display data list (cards, headers, dividers, messages...). Tag
    /// identifies the item within its section, for example the policy number of a product card.
    /// </summary>
    public abstract class BaseDisplayData : MvxNotifyPropertyChanged
    {
        private string _tag;
        private DisplayDataPriority _tier = new DisplayDataPriority();

        public string Tag
        {
            get => _tag;
            set => SetProperty(ref _tag, value);
        }

        /// <summary>
        /// Place of the item among its siblings; higher tiers come first.
        /// </summary>
        public DisplayDataPriority Tier
        {
            get => _tier;
            set => SetProperty(ref _tier, value ?? new DisplayDataPriority());
        }
    }
}
