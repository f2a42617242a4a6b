using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>Represents the Universal Migrator JSON page document model.</summary>
public record ResponseJsonPage : JsonRecord
{
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Page)
            .Data.AddExpression(Num_Pages);

    /// <summary>Gets the <c>page</c> JSON number value.</summary>
    public long Page { get; init; }

    /// <summary>Gets the <c>num_pages</c> JSON number value.</summary>
    public long Num_Pages { get; init; }

    /// <summary>Gets the <c>num_results</c> JSON number value.</summary>
    public long Num_Results { get; init; }

    /// <summary>Gets the <c>page_size</c> JSON number value.</summary>
    public long Page_Size { get; init; }
}
