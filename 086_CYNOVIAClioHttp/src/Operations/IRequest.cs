/*
 * Runs the request asynchronously and returns the typed response, with optional cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Http.Operations
{
    public interface IRequest<TExpectedResponse>
    {
        Task<TExpectedResponse> InvokeAsync(CancellationToken Token = default);
    }
}
