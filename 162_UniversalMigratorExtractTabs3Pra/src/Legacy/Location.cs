using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

/// <summary>
/// Separate from the EventEntry query constant because the class is file-scoped.
/// </summary>
file static class QueryConstants
{
    /// <summary>
    /// No filter, so every row in Locations becomes a Location.
    /// </summary>
    public const string ListQuery = @"
SELECT *
FROM [dbo].[Locations]
";
}

/// <summary>
/// One row of the Locations table, holding its reference code and its display description.
/// </summary>
internal record Location
    : LegacyRecord<long>
{
    /// <summary>
    /// Gets the unique identifier of the location / external reference
    /// code of the location.
    /// </summary>
    [MaybeNull]
    public required string ReferenceCode { get; init; }

    /// <summary>
    /// Gets the description of the location; used for display in GUIs.
    /// </summary>
    [MaybeNull]
    public required string Subject { get; init; }

    /// <summary>
    /// Shows the reference code as the main data and the subject after it in the debugger view.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode)
            .Postfix.Add(Subject);

    /// <summary>
    /// Maps the current reader row. Both string fields go through the same string parse with the
    /// true flag that EventEntry uses.
    /// </summary>
    private static Location Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(L.A.Id),
            ReferenceCode = Context.TryParseString(L.A.ReferenceCode, true),
            Subject = Context.TryParseString(L.A.Subject, true)
        };

    /// <summary>
    /// Lists lazily the <see cref="Location"/> entries as an <see cref="IAsyncEnumerable{T}"/>.
    /// </summary>
    /// <param name="ConnectionString">Defines the connection string to the source.</param>
    /// <param name="ConnectionType">Defines the connection type to the source.</param>
    /// <param name="Token">Can be used to propagate notification that operations should be canceled.</param>
    /// <returns>Returns the lazy async enumerable.</returns>
    public static IAsyncEnumerable<Location> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        var query = QueryConstants.ListQuery;
        
        // Nothing is read until the caller enumerates, and each enumeration runs the query again.
        var results = LegacyParser
            .ListAsync(
                ConnectionString: ConnectionString,
                Parser: Parser,
                ConnectionType: ConnectionType,
                Query: query,
                Token: Token);
            
        return results;
    }

    /// <summary>
    /// Gives the same "Location { ... }" shape as EventEntry, built from PrintMembers.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append("Location {");

        // The space is added only when members were written.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base record wrote its own members, so the output
        // never starts with a stray comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("ReferenceCode = ");
        builder.Append(ReferenceCode);

        builder.Append(", Subject = ");
        builder.Append(Subject);

        // Always true, because both fields are always written, even when they are null.
        return true;
    }
}
