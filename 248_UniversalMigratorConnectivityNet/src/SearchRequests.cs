using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// The filter is a constructor argument, so every cabinet search request has a detail level.
/// CabinetId is set through init.
/// </summary>
public record CabinetSearchRequest : CabinetIdRequest
{
    /// <summary>
    /// The metadata detail level to return
    /// </summary>
    public SearchFilter Filter { init; get; }

    public CabinetSearchRequest(SearchFilter Filter)
    {
        this.Filter = Filter;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(CabinetSearchRequest));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Filter = ");
        // The object cast passes the filter to the object overload, so its ToString is used.
        builder.Append((object?)Filter);
        return true;
    }
}

public static class SearchRequests
{
    /// <summary>
    /// Retrieves metadata for all files in the cabinet.
    /// </summary>
    /// <param name="CabinetId">The cabinet ID to search. (e.g. 1562 rather than /1562/). To get a list of all user-accessible cabinets, use <see cref="CabinetMethods.CabinetsAvailable(bool)"/></param>
    public static CabinetSearchRequest Cabinet(string CabinetId)
    {
        // The cabinet overload without a filter uses the Detail level.
        return Cabinet(CabinetId, SearchFilters.Detail);
    }

    /// <summary>
    /// Retrieves metadata for all files in the cabinet.
    /// </summary>
    /// <param name="CabinetId">The cabinet ID to search. (e.g. 1562 rather than /1562/). To get a list of all user-accessible cabinets, use <see cref="CabinetMethods.CabinetsAvailable(bool)"/></param>
    /// <param name="Filter">The metadata detail level to return</param>
    public static CabinetSearchRequest Cabinet(string CabinetId, SearchFilter Filter) => new(Filter)
    {
        CabinetId = CabinetId
    };

    /// <summary>
    /// Gets where entity exists for files in the given cabinet.
    /// </summary>
    /// <param name="CabinetId">The cabinet ID to search. (e.g. 1562 rather than /1562/). To get a list of all user-accessible cabinets, use <see cref="CabinetMethods.CabinetsAvailable(bool)"/></param>
    public static CabinetSearchRequest Nev(string CabinetId)
    {
        // Nev overloads build the same request type as Cabinet. Only the default filter differs,
        // using the Basic level.
        return Nev(CabinetId, SearchFilters.Basic);
    }

    /// <summary>
    /// Gets where entity exists for files in the given cabinet.
    /// </summary>
    /// <param name="CabinetId">The cabinet ID to search. (e.g. 1562 rather than /1562/). To get a list of all user-accessible cabinets, use <see cref="CabinetMethods.CabinetsAvailable(bool)"/></param>
    /// <param name="Filter">The metadata detail level to return</param>
    public static CabinetSearchRequest Nev(string CabinetId, SearchFilter Filter) => new(Filter)
    {
        CabinetId = CabinetId
    };
}
