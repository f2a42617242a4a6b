/*
 * Loads contact web addresses from the legacy database as immutable ContactWebAddress records.
 * ListAsync passes LegacyParser the connection details, the private Parser delegate and the
 * ContactWebAddressLogic string from SourceColumns, and Parser maps each row's
 * DataReaderParserContext onto one record with the inherited audit fields.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record ContactWebAddress : AuditRecord
{
    public required string Type { get; init; }

    public required long DisplayOrder { get; init; }

    public required string Value { get; init; }

    public required string Notes { get; init; }

    public required string ParentContactId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Value);

    /// <summary>
    /// Every member is required, so leaving one out of this initializer is a compile error. Value
    /// comes from the WebAddressValue column, and the parent contact link from SourceFieldValue.
    /// </summary>
    static ContactWebAddress Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By(),
            Type = Context.Type(),
            DisplayOrder = Context.Sequence(),
            Value = Context.TryParseString(SourceColumns.WebAddressValue),
            Notes = Context.Notes(),
            ParentContactId = Context.TryParseString(SourceColumns.SourceFieldValue)
        };

    public static IAsyncEnumerable<ContactWebAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string logic = SourceColumns.ContactWebAddressLogic;

        return LegacyParser.ListAsync<ContactWebAddress>(ConnectionString, ConnectionType, Parser, logic, Token);
    }
}
