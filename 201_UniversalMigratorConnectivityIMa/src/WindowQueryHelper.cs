/*
 * Enumerates items that match Criteria by walking document-number windows. A binary search first
 * probes single-item requests to find an upper bound on document numbers. A concurrent page walker
 * then fetches windows in parallel, each PageSize numbers wide, and reports no more pages once a
 * window ends past that bound.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public record WindowQueryHelper<TJson>: IAsyncEnumerable<TJson>
{
    public required ArgRequest Criteria
    {
        get;

        init;
    }

    public required int? Threads
    {
        get;

        init;
    }

    public required int? PageSize
    {
        get;

        init;
    }

    public required Func<ArgRequest, CancellationToken, Task<ResponseListJson<TJson>>> GetPageAsync
    {
        get;

        init;
    }

    public async IAsyncEnumerator<TJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
    {
        // Min rises to probes that returned data or failed with an API or status error. Max falls
        // to probes that returned nothing.
        int Min = 1;
        int Max = int.MaxValue;

        while (true)
        {
            int d = Max - Min;
            int Mid = Min + d / 2; // No overflow

            // The search stops once the gap is under 100000, so Max can sit up to that far above
            // the last number found.
            if (d < 100000 || Mid <= Min || Mid >= Max)
            {
                break;
            }

            // The probe asks for a single matching item at or above Mid, using cursor paging.
            ArgRequest Probe = ArgRequests.Aggregate([Criteria, ArgRequests.Take(1), ArgRequests.DocumentNumber.From(Mid), ArgRequests.PageViaCursor()]);
            bool InQueryable = false;

            try
            {
                ResponseListJson<TJson>? Response = await GetPageAsync(Probe, cancellationToken).DefaultAwait();

                InQueryable = Response?.Data?.Length > 0;
            }
            catch (ApiException Ex)
            {
                // An API or status-code failure counts as queryable, so a failing probe raises Min
                // instead of shrinking the range.
                Ex.Ignore();
                InQueryable = true;
            }
            catch (InvalidStatusCodeException Ex)
            {
                Ex.Ignore();
                InQueryable = true;
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                throw;
            }

            if (InQueryable)
            {
                Min = Mid;
            }
            else
            {
                Max = Mid;
            }
        }

        async Task<GetPageResponse<TJson>> GetPage(GetPageRequest<int> x)
        {
            // Page p covers numbers p*PageSize to (p+1)*PageSize-1. For example, with PageSize
            // 500, page 2 spans 1000 to 1499.
            int Start = x.Page * x.PageSize;
            int End = (x.Page + 1) * x.PageSize;

            ArgRequest Search = ArgRequests.Aggregate([ArgRequests.PageViaOffset, ArgRequests.DocumentNumber.From(Start, End - 1), ArgRequests.Take(x.PageSize), Criteria]);
            ResponseListJson<TJson>? Response = await GetPageAsync(Search, x.Token).DefaultAwait();

            // With Max at 250000 and PageSize 500, page 499 (End 250000) still reports More, but
            // page 500 (End 250500) does not.
            return new GetPageResponse<TJson>()
            {
                Values = Response?.Data,
                More = End <= Max,
            };
        }

        var Query = new ConcurrentPageWalker<string, TJson>
        {
            Threads = Threads,
            PageSize = PageSize,
            GetPageAsync = GetPage,
        };

        await foreach (TJson Item in Query.AsItems(cancellationToken).DefaultAwait())
        {
            yield return Item;
        }
    }
}
