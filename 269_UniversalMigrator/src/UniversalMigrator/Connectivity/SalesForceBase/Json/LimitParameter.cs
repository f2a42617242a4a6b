/*
 * Builds the limit text of a query: each parameter renders itself through GetLimitString, a fixed
 * parameter writes its integer unchanged, and LimitParameters hands out page sizes, either the API
 * maximum or 200.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public abstract record LimitParameter : DisplayRecord, ILimitParameter
{
    public abstract string GetLimitString();
}

public record FixedLimitParameter : LimitParameter
{
    public required int Limit
        { get; init; }

    public override string GetLimitString()
        => $"{Limit}";
}

public static class LimitParameters
{
    public static LimitParameter MaxPageSize()
        => PageSize(ApiLimits.MaxPageSize);
    public static LimitParameter FastPageSize()
        => PageSize(200);

    /// <summary>
    /// There is no range check, so zero or a negative number becomes the limit text as it stands.
    /// </summary>
    public static LimitParameter PageSize(
        int Max
        )
        => new FixedLimitParameter()
        {
            Limit = Max
        };
}
