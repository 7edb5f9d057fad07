/*
 * Registers the shared service layer with the app container, each service against its interface
 * through LazyRegisterInstance.
 */
using Bellalin.Mobile.Application.Support.Injection.Configuration;
using Bellalin.Mobile.Application.Support.Injection.Container;
using Bellalin.Mobile.Application.Support.Injection.Module;
using Bellalin.Mobile.Services.AbTesting;
using Bellalin.Mobile.Services.Authentication.Login;
using Bellalin.Mobile.Services.Cache;
using Bellalin.Mobile.Services.Content;
using Bellalin.Mobile.Services.Http;

namespace Bellalin.Mobile.Services.Injection.Module
{
    /// <summary>
    /// The service layer (calls to the insurer's servers).
    /// </summary>
    public class ServicesModule : IModule
    {
        public void RegisterWithContainer(IAppContainer container, InjectionConfiguration injectionConfiguration = null)
        {
            container.LazyRegisterInstance<ISessionStore, SessionStore>();
            // This is the IHttpServiceClient that MessagesService, OffersService, PensionService
            // and QuotesService take in their constructors. Every request those services make goes
            // through it.
            container.LazyRegisterInstance<IHttpServiceClient, HttpServiceClient>();
            container.LazyRegisterInstance<IAbTestingService, AbTestingService>();
            container.LazyRegisterInstance<IContentRetrievalService, ContentRetrievalService>();
            container.LazyRegisterInstance<IOAuthLoginService, OAuthLoginService>();
            container.LazyRegisterInstance<IServiceResultCache, ServiceResultCache>();
        }
    }
}
