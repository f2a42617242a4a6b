/*
 * Base for API endpoints. It gathers query parameters from ArgRequest objects and from the
 * endpoint itself, then fetches a ResponseJson wrapper through the required ApiClient and returns
 * its Data. The generic form adds a per-item Customize hook for returned arrays.
 */
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Connectivity.Zoho;

public abstract class Endpoint : DisplayClass
{
    protected abstract string UriFragment();

    public required ApiClient ApiClient { get; init; } // mandatory here

    protected IDictionary<string, string> GetParameters(IEnumerable<ArgRequest>? Args = default)
    {
        IDictionary<string, string> ret = new Dictionary<string, string>();

        foreach (ArgRequest arg in Args.EmptyIfNull())
        {
            arg.FillParameters(ret);
        }

        // The endpoint's own parameters are added after every argument's parameters.
        FillParameters(ret);

        return ret;
    }

    protected virtual void FillParameters(IDictionary<string, string> Target)
    {
    }

    protected async Task<T?> GetDataAsync<T>(string Fragment, IDictionary<string, string> Args, CancellationToken Token)
    {
        T? ret = default;

        string Uri = ApiClient!.AbsoluteUri(Fragment, Args);

        ResponseJson<T>? o = await ApiClient.GetAsync<ResponseJson<T>>(Uri, Token).DefaultAwait();
        // A null reply yields default(T).
        if (o is ResponseJson<T> j)
        {
            ret = j.Data;
        }

        return ret;
    }
}

public abstract class Endpoint<TJson> : Endpoint
{
    /// <summary>
    /// A null array stays null. Otherwise each element goes through the single-item Customize,
    /// which returns it unchanged unless overridden.
    /// </summary>
    protected ImmutableArray<TJson>? Customize(ImmutableArray<TJson>? Input) =>
        Input?.Select(Customize).ToImmutableArray();

    protected virtual TJson Customize(TJson Input) => Input;
}
