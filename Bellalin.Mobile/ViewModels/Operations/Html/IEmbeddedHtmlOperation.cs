using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Html
{
    public interface IEmbeddedHtmlOperation
    {
        IBaseViewModel ContainingViewModel { get; set; }

        // The bundled page named by the model's HtmlSource, once Initialize has loaded it.
        string HtmlContent { get; }

        Task Initialize(EmbeddedHtmlOperationModel model);

        // True when the link was dealt with here (web, mail or phone link) and the page must not follow it.
        Task<bool> HandleUrl(string url);
    }
}
