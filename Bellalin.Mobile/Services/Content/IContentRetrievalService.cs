/*
 * Declares one asynchronous, cancellable retrieval of typed content from a location, checked by a
 * caller-supplied validator.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Bellalin.Mobile.Services.Content
{
    public interface IContentRetrievalService
    {
        Task<ServiceResult<T>> RetrieveContentAsync<T>(ContentDescription contentDescription, ContentLocation location,
            IContentValidator<T> validator, CancellationToken cancellationToken);
    }
}
