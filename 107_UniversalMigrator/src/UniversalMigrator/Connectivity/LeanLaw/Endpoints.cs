/*
 * Concrete endpoints for contacts and for expense and fee activities. Contacts are read as two
 * whole lists, orphaned and not orphaned, then merged. Expense and fee activities are read in
 * pages through a ConcurrentPageWalker whose callback turns a page number and page size into
 * take/skip query values. Those queries are limited to unbilled records whose isTimeBilled is
 * False.
 */
namespace UniversalMigrator.Connectivity.LeanLaw;

public class ContactEndpoint 
	: Endpoint<ContactSummaryJson>, IListAsyncArray<ContactSummaryJson>, IGetAsync<ContactJson>
{
	/// <summary>
	/// Runs the two requests one after the other, keeps the first item seen for each Id (orphaned
	/// list first), then sorts by Id.
	/// </summary>
	public async Task<ImmutableArray<ContactSummaryJson>> ListAsync(CancellationToken Token)
	{
		var Response1 = await ListAsync(true, Token).DefaultAwait();
		var Response2 = await ListAsync(false, Token).DefaultAwait();
		return EnumerableExtensions.SelectMany<ContactSummaryJson>([Response1, Response2]).DistinctBy(x => x.Id).OrderBy(x => x.Id).ToImmutableArray();
	}
	
	public Task<ImmutableArray<ContactSummaryJson>> ListAsync(bool Orphan, CancellationToken Token)
	{
		// The bool formats as "True" or "False" inside the fragment, so no separate query pairs
		// are passed.
		return GetListAsync<ResponseJson1, ContactSummaryJson>($"/v1/contacts?isOrphaned={Orphan}", null, Token);
	}

	public Task<ContactJson> GetAsync(string Id, CancellationToken Token)
	{
		// Returns the full ContactJson, not the summary type this endpoint is tagged with.
		return GetJsonAsync<ContactJson>($@"/v1/contacts/{Id}", null, Token);
	}
}

public class ExpenseActivityEndpoint
    :
        Endpoint<ExpenseActivityJson>, IPageQueryAsync<ExpenseActivityJson>
{
    public IEnumerable<ConcurrentPageWalker<ExpenseActivityJson>> GetQueries()
    {
        yield return GetQuery();
    }

    public ConcurrentPageWalker<ExpenseActivityJson> GetQuery()
    {
        // Only Values is set on each page response, filled from GetPageAsync with the walker's
        // page, size and token.
        ConcurrentPageWalker<string, ExpenseActivityJson> ret = new()
        {
            GetPageAsync = async x => 
                new GetPageResponse<ExpenseActivityJson>
                {
                    Values = await GetPageAsync(x.Page, x.PageSize, x.Token).DefaultAwait()
                }
        };
        return ret;
    }
        
    /// <summary>
    /// Pages are zero-based: Page 0 with size 100 gives skip 0 and take 100, and Page 2 gives skip
    /// 200.
    /// </summary>
    public Task<ImmutableArray<ExpenseActivityJson>> GetPageAsync(long Page, long PageSize, CancellationToken Token)
    {
        (string, string)[] Query =
        [
            ("isTimeBilled", "False"),
            ("billingStatus", "Unbilled"),
            ("take", $"{PageSize}"),
            ("skip", $"{PageSize * Page}"),
        ];
        return GetListAsync<ResponseJson1, ExpenseActivityJson>($"/v1/expenseactivities", Query, Token);
    }
}

public class FeeActivityEndpoint
    :
        Endpoint<FeeActivityJson>, IPageQueryAsync<FeeActivityJson>
{
    public IEnumerable<ConcurrentPageWalker<FeeActivityJson>> GetQueries()
    {
        yield return GetQuery();
    }

    public ConcurrentPageWalker<FeeActivityJson> GetQuery()
    {
        ConcurrentPageWalker<string, FeeActivityJson> ret = new()
        {
            GetPageAsync = async x => 
                new GetPageResponse<FeeActivityJson>
                {
                    Values = await GetPageAsync(x.Page, x.PageSize, x.Token).DefaultAwait()
                }
        };
        return ret;
    }
        
    /// <summary>
    /// Same paging and filters as the expense query, sent to the fee activities path.
    /// </summary>
    public Task<ImmutableArray<FeeActivityJson>> GetPageAsync(long Page, long PageSize, CancellationToken Token)
    {
        (string, string)[] Query =
        [
            ("isTimeBilled", "False"),
            ("billingStatus", "Unbilled"),
            ("take", $"{PageSize}"),
            ("skip", $"{PageSize * Page}"),
        ];
        return GetListAsync<ResponseJson1, FeeActivityJson>($"/v1/feeactivities", Query, Token);
    }
}
