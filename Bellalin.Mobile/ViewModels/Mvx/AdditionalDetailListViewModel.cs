using System.Collections.Generic;

namespace Bellalin.Mobile.ViewModels.Mvx
{
    /// <summary>
    /// A screen listing title and detail pairs (with optional links inside the detail text).
    /// </summary>
    public class AdditionalDetailListViewModel : BaseViewModel
    {
        private string _title;
        private readonly IList<TitleDetailViewModel> _titleDetailsList = new List<TitleDetailViewModel>();

        public virtual string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public virtual IList<TitleDetailViewModel> TitleDetailsList => _titleDetailsList;
    }
}
