/*
 * Holds one page request and turns it into two query-string pairs, page number then page size, as
 * text.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System.Collections.Generic;
using System.Net.Http;

public record PageQueryParameters : DisplayRecord, IQueryParameters
{
    public required long                    Page_Number { get; init; }
    public required long                    Page_Size   { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(Page_Number, a.k.sg())
            .Data.AddExpression(Page_Size, a.k.aee());
    }

    public IEnumerable<(string Key, string Value)> GetQueryParameters()
    {
        // Values are formatted with the current culture's default long formatting, for example
        // page 2 gives "2".
        yield return (a.k.aef(), $"{Page_Number}");
        yield return (a.k.aeg(), $"{Page_Size}");
    }
}
