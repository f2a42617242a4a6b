/*
 * Returns the response as a stream, throwing on failure unless ThrowOnException is false.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Http.Operations;

public interface IAsStreamAsync
{
    Task<Stream> AsStreamAsync(bool ThrowOnException = true, CancellationToken Token = default);
}
