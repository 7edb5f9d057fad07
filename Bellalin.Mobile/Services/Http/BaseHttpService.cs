using System;

namespace Bellalin.Mobile.Services.Http
{
    /// <summary>
    /// Base of the services that call the insurer's API: Http does the calls (see IHttpServiceClient).
    /// </summary>
    public abstract class BaseHttpService
    {
        protected BaseHttpService(IHttpServiceClient http)
        {
            Http = http ?? throw new ArgumentNullException(nameof(http));
        }

        protected IHttpServiceClient Http { get; }
    }
}
