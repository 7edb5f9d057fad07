using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Pension
{
    public interface ISinglePaymentInAppDetailOperation
    {
        IBaseViewModel ContainingViewModel { get; set; }

        Task Initialize(SinglePaymentInAppDetailOperationModel model);
    }
}
