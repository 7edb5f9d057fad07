using System;
using System.Linq;
using System.Threading.Tasks;
using Bellalin.Mobile.Components.Email;
using Bellalin.Mobile.Components.Phone;
using Bellalin.Mobile.Components.Resource;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Html
{
    /// <summary>
    /// A page the app ships (terms of use, privacy notice...): Initialize reads the bundled file the
    /// model names. A link tapped in it is taken here when it is a phone link (the dialler opens
    /// with the number), a mail link (the e-mail app, or the model's CannotSendEmailCommand when
    /// there is none) or a web link (the model's OpenUrlCommand); any other link is left to the page.
    /// </summary>
    public class EmbeddedHtmlOperation : IEmbeddedHtmlOperation
    {
        private const string TelScheme = "tel:";
        private const string MailScheme = "mailto:";

        private readonly IResourceLoader _resourceLoader;
        private readonly IPhoneDialer _phoneDialer;
        private readonly IEmailComposer _emailComposer;
        private EmbeddedHtmlOperationModel _model;

        public EmbeddedHtmlOperation(IResourceLoader resourceLoader, IPhoneDialer phoneDialer, IEmailComposer emailComposer)
        {
            _resourceLoader = resourceLoader ?? throw new ArgumentNullException(nameof(resourceLoader));
            _phoneDialer = phoneDialer;
            _emailComposer = emailComposer;
        }

        public IBaseViewModel ContainingViewModel { get; set; }

        public string HtmlContent { get; private set; } = string.Empty;

        public Task Initialize(EmbeddedHtmlOperationModel model)
        {
            _model = model ?? throw new ArgumentNullException(nameof(model));
            HtmlContent = _resourceLoader.LoadText(model.HtmlSource);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The commands are started, not awaited: the page's view waits for this answer.
        /// </summary>
        public Task<bool> HandleUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return Task.FromResult(false);
            if (url.StartsWith(TelScheme, StringComparison.OrdinalIgnoreCase))
            {
                _phoneDialer.DialNumber(Uri.UnescapeDataString(url.Substring(TelScheme.Length)));
                return Task.FromResult(true);
            }
            if (url.StartsWith(MailScheme, StringComparison.OrdinalIgnoreCase))
            {
                if (_emailComposer != null && _emailComposer.CanSendEmail)
                    _emailComposer.ComposeEmail(new Email.Builder(url.Substring(MailScheme.Length).Split('?')[0].Split(',').Select(Uri.UnescapeDataString)).Build());
                else
                    _model?.CannotSendEmailCommand?.Execute(null);
                return Task.FromResult(true);
            }
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && _model?.OpenUrlCommand != null)
            {
                _model.OpenUrlCommand.Execute(url);
                return Task.FromResult(true);
            }
            return Task.FromResult(false);
        }
    }
}
