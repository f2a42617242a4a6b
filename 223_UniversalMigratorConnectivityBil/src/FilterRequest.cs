/*
 * Describes the filter, ordering and paging of a list request and turns it into query parameters.
 * FilterRequests builds the common cases, and WithPage sets Skip and Take from a page number;
 * UriBuilderExtensions.WithFilter then adds only the members that are set to the request URI.
 */
using System.Text;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Bill4Time;

public record FilterRequest
    : DisplayRecord
{
    // /api/v2/lists/clients?access_token=abc123&$filter=notes%20ne%20&$order
    //      by=clientId%20asc&$top=2&$skip=4
    public string? Filter { get; init; }
    public string? OrderBy { get; init; }
    public long? Skip { get; init; }
    public long? Take { get; init; }

    /// <summary>
    /// Null members print as empty text, and a comma is added first only when the base printed
    /// something.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Filter)} = ");
        builder.Append(Filter);
        builder.Append($", {nameof(OrderBy)} = ");
        builder.Append(OrderBy);
        builder.Append($", {nameof(Skip)} = ");
        builder.Append(Skip.ToString());
        builder.Append($", {nameof(Take)} = ");
        builder.Append(Take.ToString());

        var Result = true;

        return Result;
    }

    protected FilterRequest(FilterRequest original)
        : base(original)
    {
        this.Filter = original.Filter;
        this.OrderBy = original.OrderBy;
        this.Skip = original.Skip;
        this.Take = original.Take;
    }

    public FilterRequest()
        : base()
    {
    }
}

public static class UriBuilderExtensions
{
    /// <summary>
    /// Skip and Take become $skip and $top; a null value interpolates to empty text and is left
    /// out, so FilterRequests.None adds nothing beyond what the URI already holds.
    /// </summary>
    public static UriBuilder WithFilter(this UriBuilder This, FilterRequest Input)
    {
        UriBuilder Result = This;
        
        var Args = new[]{
            ("$filter", Input.Filter),
            ("$orderby", Input.OrderBy),
            ("$skip", $"{Input.Skip}"),
            ("$top", $"{Input.Take}"),
        };

        foreach (var Arg in Args)
        {
            var Key = Arg.Item1;
            var Value = Arg.Item2;

            if (Value.IsNotBlank())
            {
                Result = Result.WithParameter(Key, Value);
            }
        }

        return Result;
    }
}

public static class FilterRequests
{
    public static FilterRequest None()
    {
        var Result = new FilterRequest();

        return Result;
    }

    /// <summary>
    /// Applied to every endpoint that does not override GetDefaultFilterRequest, including lists
    /// that are not clients.
    /// </summary>
    public static FilterRequest Default()
    {
        var Result = new FilterRequest()
        {
            OrderBy = $"clientId asc",
        };

        return Result;
    }

    public static FilterRequest WithPage(
        this FilterRequest This,
        long Page,
        long? PageSize = null)
    {
        // Page 0 skips nothing, and page 2 with the default size of 200 skips 400.
        var ActualPageSize = PageSize ?? 200L;
        var Result = This with {
            Skip = Page * ActualPageSize,
            Take = ActualPageSize,
        };

        return Result;
    }

    public static FilterRequest WithOffset(
        this FilterRequest This,
        long Id)
    {
        var Result = This with { };
        // Replaces any existing Filter and keeps the other members; Id 42 gives clientId gt 42.
        Result = Result with { Filter = $"clientId gt {Id}" };

        return Result;
    }
}
