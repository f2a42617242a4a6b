using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// The items of a request read one by one as they are enumerated; nothing is requested before then.
/// </summary>
public class AsyncEnumerationResult<T>(IAsyncEnumerable<T> Source) : IAsyncEnumerable<T>
{
    public IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken Token = default) => Source.GetAsyncEnumerator(Token);
}

/// <summary>
/// The items that one request gives all at once, handed out one by one; the request is made when the
/// result is enumerated, and a null list gives none.
/// </summary>
public class TaskResults<T>(Func<CancellationToken, Task<IEnumerable<T>?>> Request) : IAsyncEnumerable<T>
{
    public async IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken Token = default)
    {
        foreach (var Item in (await Request(Token).DefaultAwait()).EmptyIfNull())
        {
            Token.ThrowIfCancellationRequested();
            yield return Item;
        }
    }
}
