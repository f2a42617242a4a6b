/*
 * Builds filter-based page search requests for any JSON class by wrapping the page operation's
 * ByFilter and ByUrl calls as delegates.
 */
namespace CYNOVIA.Clio.Http.Operations;

public class PageSearchOperation<TKey, TJson>(GetPageOperation<TKey, TJson> PageOperation)
    where TJson : class
{
    protected GetPageOperation<TKey, TJson> GetPage { get; private set; } = PageOperation;

    /// <summary>
    /// Uses the operation's own JSON type.
    /// </summary>
    public PageSearchRequestByFilter<TJson> ByFilter(object? Filter = null) => ByFilter<TJson>(Filter);

    public PageSearchRequestByFilter<T> ByFilter<T>(object? Filter = null)
        where T : class =>
            new(Filter, Request => GetPage.ByFilter<T>(Request), Url => GetPage.ByUrl<T>(Url));
}
