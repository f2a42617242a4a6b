/*
 * Builds walkers that read a table endpoint's rows by dividing a key range into nodes. Each node's
 * page callback queries one cursor page inside its range, then returns those rows plus the child
 * ranges still to be read. Every public GetNodeWalkerAsync overload ends in the version-number
 * walker, passing a null QueryArgs when none is given; the GUID-range and V1 builders follow the
 * same pattern over other keys or split rules. A caller's Where filter is ANDed onto each range
 * predicate, and the page size comes from QueryArgs or else from the endpoint's ListPageSize.
 * Building a walker runs no query; queries run only inside the page callbacks.
 */
#nullable enable
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.GuidFormats;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class TableEndpointExtensions
{
    public static Task<ConcurrentNodeWalker<TJson>> GetNodeWalkerAsync<TJson>(
        this TableEndpointBase<TJson> This,
        CancellationToken Token)
        where TJson : JsonBase
    {
        // The cast makes the call bind to the TableEndpointBase overloads below, with null
        // standing for no QueryArgs.
        return
            ((TableEndpointBase)This).GetNodeWalkerAsync<TJson>(
                null,
                Token);
    }

    public static Task<ConcurrentNodeWalker<TJson>> GetNodeWalkerAsync<TJson>(
        this TableEndpointBase<TJson> This,
        QueryArgs Args,
        CancellationToken Token)
        where TJson : JsonBase
    {
        // Without the cast this call would bind to this same method and recurse; the cast selects
        // the TableEndpointBase overload instead.
        return
            GetNodeWalkerAsync<TJson>(
                (TableEndpointBase)This,
                Args,
                Token);
    }

    public static Task<ConcurrentNodeWalker<T>> GetNodeWalkerAsync<T>(
            this TableEndpointBase            This,
            CancellationToken                                 Token = default)
        where T : JsonBase
    {
        // The null binds to the QueryArgs parameter of the next overload, so no filter or
        // page-size override applies.
        return
            This
                .GetNodeWalkerAsync<T>(
                    null,
                    Token
                );
    }

    public static Task<ConcurrentNodeWalker<T>> GetNodeWalkerAsync<T>(
            this TableEndpointBase            This,
            QueryArgs            Args,
            CancellationToken                 Token = default)
        where T : JsonBase
    {
        // Every public overload reaches this call, so callers always get the version-number
        // walker.
        return
            GetNodeWalkerByVersionRangeAsync<T>(
                This,
                Args,
                Token);
    }

    /// <summary>
    /// Walks rows ordered by their Id column over GUID ranges, whose query keeps the lower bound
    /// inclusive and the upper bound exclusive.
    /// </summary>
    private static async Task<ConcurrentNodeWalker<T>> GetNodeWalkerByGuidRangeAsync<T>(
        this TableEndpointBase This,
        QueryArgs Args,
        CancellationToken Token = default)
        where T : JsonBase
    {
        int                    PageSize = Args?.PageSize ?? This.ListPageSize();
        // Id names the column that is both ordered on and compared against each range's GUID
        // bounds.
        string                             ?Id = FieldExtractor<T>.Id.AsString;

        ConcurrentNodeWalker<T, (Guid First, Guid Last), string> Response = new ConcurrentNodeWalker<T, (Guid First, Guid Last), string>
        {
            // The root spans the whole GUID space, from all-zero to all-one bits.
            Root = (Guid.Empty, Guid.AllBitsSet),
            PageSize = PageSize,
            GetPageAsync = async Request =>
            {
                (Guid First, Guid Last) = Request.Page;
                List<(Guid First, Guid Last)> Children = new List<(Guid First, Guid Last)>();
                List<T> Values = new List<T>();

                // Only the cursor's first page is read; anything beyond it must be reached through
                // the child ranges.
                ImmutableArray<T>
                    Chunk =
                        await
                            (await This
                                .GetCursorWalkerAsync<T>(
                                    new ListArgs
                                    {
                                        OrderBy = Id ?? nameof(FieldExtractor<T>.Id),
                                       Where =
            EndpointQueries
            .And(
            $"{Id} >= cast('{First}' as uniqueidentifier) AND {Id} < cast('{Last}' as uniqueidentifier)",
            Args?.Where
            ),
            PageSize = Request.PageSize,
        },
                                    Request.Token
                                )
                                .DefaultAwait())
                                .AsPagesAsync(Request.Token)
                                .FirstOrDefaultAsync(Request.Token)
                                .DefaultAwait();

                Values.AddRange(Chunk);

                // A page shorter than PageSize means the range is exhausted, so children are built
                // only for a full page.
                if (true
                    && Chunk.Any()
                    && Chunk.Length >= Request.PageSize)
                {
                    string FirstActual = Chunk.Select(x => x.Id).First();
                    string LastActual = Chunk.Select(x => x.Id).Last();

                    // FirstActualNumber holds one past the page's last Id, where unread rows
                    // begin, and MyFirstActualNumber is the range's upper bound; ToNumber and
                    // Sql.FromNumber convert between Guid and UInt128 positions.
                    UInt128
                        FirstActualNumber = Guid.Parse(LastActual).ToNumber() + 1,
                        MyFirstActualNumber = Last.ToNumber(),
                        Difference = FirstActualNumber - MyFirstActualNumber;

                    // A gap wider than one page is split into two children; a smaller non-zero gap
                    // becomes a single child.
                    if (Difference > (ulong)Request.PageSize)
                    {
                        // The midpoint is taken as start plus half the span, so the sum never
                        // exceeds the range end.
                        UInt128
                            Third = FirstActualNumber + (MyFirstActualNumber - FirstActualNumber) / 2;

                        Guid
                            FirstFirst = Sql.FromNumber(FirstActualNumber),
                            FirstLast = Sql.FromNumber(Third);

                        Children.Add((FirstFirst, FirstLast));


                        // The second child starts one past Third, so the two halves do not share a
                        // bound.
                        Guid
                            SecondFirst = Sql.FromNumber(Third + 1),
                            SecondLast = Sql.FromNumber(MyFirstActualNumber);

                        Children.Add((SecondFirst, SecondLast));
                    }
                    else if (Difference > 0)
                    {
                        Guid
                            FirstFirst = Sql.FromNumber(FirstActualNumber),
                            FirstLast = Sql.FromNumber(MyFirstActualNumber);

                        Children.Add((FirstFirst, FirstLast));
                    }
                }

                return
                    new GetNodeResponse<(Guid First, Guid Last), T>
                    {
                        // AsImmutableArray wraps the newly created array without copying it again.
                        Children = ImmutableCollectionsMarshal.AsImmutableArray(Children.ToArray()),
                        Values = ImmutableCollectionsMarshal.AsImmutableArray(Values.ToArray())
                    };
            }
        };

        return
            Response;
    }

    /// <summary>
    /// Walks rows ordered by VersionNumber over inclusive ranges, starting each child where the
    /// previous full page stopped.
    /// </summary>
    private static async Task<ConcurrentNodeWalker<T>> GetNodeWalkerByVersionRangeAsync<T>(
        this TableEndpointBase This,
        QueryArgs Args,
        CancellationToken Token = default)
        where T : JsonBase
    {
        int PageSize = Args?.PageSize ?? This.ListPageSize();

        ConcurrentNodeWalker<T, (long First, long Last), string> Response = new ConcurrentNodeWalker<T, (long First, long Last), string>
        {
            // The root range covers version numbers 0 through long.MaxValue inclusive.
            Root = (0, long.MaxValue),
            PageSize = PageSize,
            GetPageAsync = async Request =>
            {
                (long First, long Last) = Request.Page;
                List<(long First, long Last)> Children = new List<(long First, long Last)>();
                List<T> Values = new List<T>();

                // An inverted range (First > Last) returns no rows and no children.
                if (First <= Last)
                {
                    // Both bounds are inclusive and rows are ordered by version, so the page holds
                    // the lowest versions in the range.
                    LinearCursorWalker<T>
                        Walker =
                            await
                                This
                                    .GetCursorWalkerAsync<T>(
                                        new ListArgs
                                        {
                                            OrderBy = nameof(JsonBase.VersionNumber),
                                            Where = EndpointQueries.And(
                                                $"{nameof(JsonBase.VersionNumber)} >= {First} AND " +
                                                $"{nameof(JsonBase.VersionNumber)} <= {Last}",
                                                Args?.Where),
                                            PageSize = Request.PageSize,
                                        },
                                        Request.Token
                                    )
                                    .DefaultAwait();

                    ImmutableArray<T>
                        Chunk =
                            await
                                Walker
                                    .AsPagesAsync(Request.Token)
                                    .FirstOrDefaultAsync(Request.Token)
                                    .DefaultAwait();

                    Values.AddRange(Chunk);

                    if (Chunk.Any()
                        && Chunk.Length >= Request.PageSize)
                    {
                        // Min and Max give the version span the page covers.
                        long
                            FirstActual = Chunk.Select(x => x.VersionNumber).Min(),
                            LastActual = Chunk.Select(x => x.VersionNumber).Max();

                        // If every row of a full page shares one version, a child starting at that
                        // version would fetch the same page again, so all rows of that version are
                        // read here instead.
                        if (FirstActual == LastActual)
                        {
                            Walker =
                            await
                                This
                                    .GetCursorWalkerAsync<T>(
                                        new ListArgs
                                        {
                                            Where = EndpointQueries.And(
                                                $"{nameof(JsonBase.VersionNumber)} = {LastActual}",
                                                Args?.Where),
                                            PageSize = Request.PageSize,
                                        },
                                        Request.Token
                                    )
                                    .DefaultAwait();

                            // AsItems followed by ToListAsync drains the cursor across all of its
                            // pages, not just the first.
                            List<T>
                                Rest =
                                    await
                                        Walker
                                            .AsItems(Request.Token)
                                            .ToListAsync(Request.Token)
                                            .DefaultAwait();

                            // The first page is a subset of Rest, so it is cleared first to keep
                            // those rows from being listed twice.
                            Values.Clear();
                            Values.AddRange(Rest);

                            // Skips past the fully read version: for example, 100 rows all at
                            // version 7 make the next child start at 8.
                            LastActual++;
                        }

                        // Otherwise the child starts at the page's highest version, inclusive, so
                        // rows of that version cut off by the page limit are still reached.
                        long
                            First2 = LastActual,
                            Last2 = Last;

                        // For example, page (1000, 1050) with PageSize 100 and highest version
                        // 1040 gives Difference 10 and one child, (1040, 1050).
                        long Difference = Last2 - First2;

                        // For example, the root page with highest version 900 and PageSize 100
                        // gives children (900, Third) and (Third+1, long.MaxValue).
                        if (Difference > Request.PageSize)
                        {
                            // Computing First2 + (Last2 - First2) / 2 avoids the overflow that
                            // First2 + Last2 would hit near long.MaxValue.
                            long
                                Third = First2 + (Last2 - First2) / 2;

                            Children.Add((First2, Third));

                            long
                                ThirdPlusOne = Third + 1,
                                LastPlusOne = Last2;

                            Children.Add((ThirdPlusOne, LastPlusOne));
                        }
                        else if (Difference >= 0)
                        {
                            // A Difference of 0 still yields a one-version child; when the
                            // increment above pushes First2 past Last, the difference is negative
                            // and no child is added.
                            Children.Add((First2, Last2));
                        }
                    }
                }

                return
                    new GetNodeResponse<(long First, long Last), T>
                    {
                        Children = ImmutableCollectionsMarshal.AsImmutableArray(Children.ToArray()),
                        Values = ImmutableCollectionsMarshal.AsImmutableArray(Values.ToArray())
                    };
            }
        };

        return
            Response;
    }

    /// <summary>
    /// Splits a range by reading its upper half first: a node wider than one page queries from its
    /// midpoint upward and returns the lower half as a child.
    /// </summary>
    private static async Task<ConcurrentNodeWalker<T>> GetNodeWalkerV1Async<T>(
        this TableEndpointBase This,
        QueryArgs Args,
        CancellationToken Token = default)
        where T : JsonBase
    {
        int PageSize = Args?.PageSize ?? This.ListPageSize();

        ConcurrentNodeWalker<T, (long First, long Last), string> Response = new ConcurrentNodeWalker<T, (long First, long Last), string>
        {
            // Root covers versions 0 through Int32.MaxValue.
            Root = (0, Int32.MaxValue),
            PageSize = PageSize,
            GetPageAsync = async Request =>
            {
                (long First, long Last) = Request.Page;
                List<(long First, long Last)> Children = new List<(long First, long Last)>();
                // Values stays empty unless First < Last, so a single-version range (First ==
                // Last) returns no rows and no children.
                ImmutableArray<T> Values = ImmutableArray<T>.Empty;
                
                if (First < Last)
                {
                    long
                        CurrentFirst = First,
                        CurrentLast = Last;
                    
                    // For example, page (0, 1000) with PageSize 100 has span 1000, so CurrentFirst
                    // moves to 500 and versions 500 through 1000 are queried.
                    if (CurrentLast - CurrentFirst > Request.PageSize)
                    {
                        long
                            Third = CurrentFirst + (CurrentLast - CurrentFirst) / 2;
                        
                        // CurrentLast never changes, so narrowing only ever raises CurrentFirst.
                        CurrentFirst = Third;
                    }

                    string
                        WhereContent = $"{nameof(JsonBase.VersionNumber)} >= {CurrentFirst} AND " +
                                        $"{nameof(JsonBase.VersionNumber)} <= {CurrentLast}"
                                        ;
                    
                    string Where = WhereContent;

                    // The caller's filter is parenthesised so that an OR inside it cannot escape
                    // the range predicate.
                    if (Args?.Where is { } X && X.IsNotBlank())
                    {
                        Where =
                            $"({X}) AND " +
                            $"({Where})";
                    }
                    
                    ImmutableArray<T>
                        Chunk =
                            await
                                (await This
                                    .GetCursorWalkerAsync<T>(
                                        new ListArgs
                                        {
                                            OrderBy = nameof(JsonBase.VersionNumber),
                                            Where = Where,
                                            PageSize = Request.PageSize,
                                        },
                                        Request.Token
                                    )
                                    .DefaultAwait())
                                    .AsPagesAsync(Request.Token)
                                    .FirstOrDefaultAsync(Request.Token)
                                    .DefaultAwait();

                    Values = Chunk;

                    // Children arise only when the range was halved; an unhalved range returns its
                    // first page and no children.
                    if (CurrentFirst != First || CurrentLast != Last)
                    {
                        // The lower half, for example (0, 499), becomes a child of its own.
                        Children.Add((First, CurrentFirst - 1));

                        if (Chunk.Any() && Chunk.Length >= Request.PageSize)
                        {
                            // The next child starts at the page's highest version, inclusive; for
                            // example, a highest version of 620 in (500, 1000) gives child (620,
                            // 1000).
                            long
                                Next = Chunk.Select(x => x.VersionNumber).Max();

                            Children.Add((Next, Last));
                        }
                    }
                }

                return
                    new GetNodeResponse<(long First, long Last), T>
                    {
                        Children = ImmutableCollectionsMarshal.AsImmutableArray(Children.ToArray()),
                        Values = Values
                    };
            }
        };

        return
            Response;
    }
}
