using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Behaviors.Authentication.WebJourney;
using Bellalin.Mobile.ViewModels.Navigation;
using Bellalin.Mobile.Components.Environment;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Repositories;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Bellalin.Mobile.Application.Support.Configuration.Models;
using Platform = Bellalin.Mobile.Models.Platform;

namespace SolsaVia.Core.LinkInterpreters
{
    public class WebTransferLinkInterpreter : Bellalin.Mobile.Behaviors.LinkHandling.ILinkInterpreter
    {
        /// <summary>
        /// These pieces are joined into the prefix a link must start with, and WebTransferPreamble
        /// plus WebAddressParameter is also stripped from the path and query.
        /// </summary>
        private const string AppUriScheme = "solsavia://";
        private const string AppPreamble = "app";
        private const string WebTransferPreamble = "/webtransfer";
        private const string WebAddressParameter = "?web=";
        private const string PolicyNumberParameter = "&policyNumberToAppendAsSecure=";
        private const int NotFound = -1;

        private readonly IWebDeepLinkJourneyBehavior _webDeepLinkJourneyBehavior;
        private readonly IBasicRepository<Customer> _customerRepository;
        private readonly IWebNavigator _webNavigator;
        private readonly IDeviceInfo _deviceInfo;
        private readonly ServerConfiguration _serverConfig;

        public WebTransferLinkInterpreter(
            IWebDeepLinkJourneyBehavior webDeepLinkJourneyBehavior,
            IBasicRepository<Customer> customerRepository,
            IWebNavigator webNavigator,
            IDeviceInfo deviceInfo,
            ServerConfiguration serverConfig)
        {
            _webDeepLinkJourneyBehavior = webDeepLinkJourneyBehavior;
            _customerRepository = customerRepository;
            _webNavigator = webNavigator;
            _deviceInfo = deviceInfo;
            _serverConfig = serverConfig;
        }

        public bool CanInterpret(Uri uri)
        {
            string path, param;
            // GetCustomer blocks on the repository, so this check waits synchronously for the
            // customer lookup.
            return DecodeAddressComponents(uri, out path, out param) && GetCustomer()!=null;
        }

        public async Task Interpret(Uri uri)
        {
            var customer = GetCustomer();
            string path, param;
            if (customer!=null && DecodeAddressComponents(uri, out path, out param))
            {
                // If a policy number is given but no secure number is found, path becomes null,
                // GetDeepLink returns null and nothing is opened.
                ProcessParameter(ref path, param, customer);
                var deepLink = await GetDeepLink(path);
                OpenDeepLink(deepLink);
            }
        }

        private bool DecodeAddressComponents(Uri uri, out string path, out string param)
        {
            var contains = false;
            var webTransferPath = AppUriScheme + AppPreamble + WebTransferPreamble + WebAddressParameter;
            path = param = null;
            // A null uri or any other prefix yields false with both outputs null; the prefix match
            // is case-sensitive.
            if (uri?.AbsoluteUri.StartsWith(webTransferPath, StringComparison.InvariantCulture) ?? false)
            {
                var query = uri.PathAndQuery.Replace(WebTransferPreamble + WebAddressParameter, string.Empty);
                path = GetLinkPath(query);
                // The policy number is read only when the target path is valid.
                param = path != null ? GetParam(query) : null;
                contains = path != null;
            }
            return contains;
        }

        private string GetLinkPath(string inputQuery)
        {
            // The split on '&' happens before URL-decoding, so an encoded %26 inside the target
            // survives as part of the path.
            var index = inputQuery.IndexOf('&');
            var linkPath = index != NotFound ? inputQuery.Substring(0, index) : inputQuery;
            linkPath = linkPath.Length > 0 ? HttpUtility.UrlDecode(linkPath) : linkPath;
            // An empty target makes the whole link uninterpretable.
            return linkPath.IsNotNullOrEmpty() ? VerifyLinkPath(linkPath) : null;
        }

        /// <summary>
        /// Relative paths always pass; absolute ones pass only when they point at the base server.
        /// </summary>
        private string VerifyLinkPath(string linkPath) => IsAbsoluteUrl(linkPath) && !IsOnBaseServer(linkPath) ? null : linkPath;

        private bool IsOnBaseServer(string linkPath)
        {
            Uri baseUri, linkUri;
            // Besides the prefix check, scheme and host are compared case-insensitively after both
            // strings parse as absolute URIs.
            return linkPath.StartsWith(_serverConfig.BaseUrl)
                && Uri.TryCreate(_serverConfig.BaseUrl, UriKind.Absolute, out baseUri)
                && Uri.TryCreate(linkPath, UriKind.Absolute, out linkUri)
                && Uri.Compare(baseUri, linkUri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// A path counts as absolute when it begins with the http scheme name, which also covers
        /// https.
        /// </summary>
        private bool IsAbsoluteUrl(string linkPath) => linkPath.StartsWith(Uri.UriSchemeHttp) || linkPath.StartsWith(Uri.UriSchemeHttps);

        private string GetParam(string inputQuery)
        {
            var index = inputQuery.IndexOf(PolicyNumberParameter);
            // The value runs from just after "&policyNumberToAppendAsSecure=" to the next '&', is
            // not URL-decoded, and is null when the parameter is absent.
            var policyNumber = index != NotFound ? inputQuery.Remove(0, index + PolicyNumberParameter.Length) : null;
            index = policyNumber?.IndexOf('&') ?? NotFound;
            policyNumber = index != NotFound ? policyNumber.Substring(0, index) : policyNumber;
            return policyNumber;
        }

        private Customer GetCustomer() => _customerRepository.Get<Customer>().GetAwaiter().GetResult();

        private void ProcessParameter(ref string path, string param, Customer customer)
        {
            // A missing or empty policy number leaves the path unchanged.
            if (param.IsNotNullOrEmpty())
            {
                var secureParameter = GetSecureParameter(param, customer);
                // For example, path "/policies" and secure number "S9" give "/policies/S9".
                path = secureParameter != null ? path + '/' + secureParameter : null;
            }
        }

        /// <summary>
        /// If the number matches a sub-account product, the secure number of the first My Money
        /// sub-account with that account number is used; otherwise the product's
        /// SecurePolicyNumber, or null when neither exists.
        /// </summary>
        private string GetSecureParameter(string policyNumber, Customer customer) => customer.GetSubAccountProduct(policyNumber) == null ? customer.GetProduct(policyNumber)?.SecurePolicyNumber
            : customer.PlatformAccounts.MyMoneyAccounts.SelectMany(mma => mma.SubAccounts, (mma, sa) => new { mma, sa }).Where(a => a.sa.AccountNumber == policyNumber).Select(a => a.sa).FirstOrDefault()?.SecureAccountNumber;

        private async Task<string> GetDeepLink(string path)
        {
            string deepPath = null;
            if (path != null)
            {
                // Absolute targets go through the Uri overload and relative paths through the
                // string overload.
                var result = IsAbsoluteUrl(path)
                    ? await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourneyWithUri(new Uri(path))
                    : await _webDeepLinkJourneyBehavior.GetAuthenticatedWebJourney(path);
                // A link results only from the success status with a non-null Uri; every other
                // outcome gives null.
                deepPath = result.WebDeepLinkJourneyStatus == WebDeepLinkJourneyStatus.WebDeepLinkJourneySuccessOpenTheWeb && result.Uri != null ? result.Uri.AbsoluteUri : null;
            }
            return deepPath;
        }

        private void OpenDeepLink(string deepLink)
        {
            var platform = _deviceInfo.Platform;
            if (deepLink != null)
            {
                // iOS opens the link outside the app, while other platforms open it inside the
                // app.
                if (platform == Platform.iOS)
                {
                    _webNavigator.OpenUrlExternally(deepLink);
                }
                else
                {
                    _webNavigator.OpenUrlInternally(deepLink);
                }
            }
        }
    }
}
