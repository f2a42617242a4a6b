/*
 * Loads contact phone-number rows from the legacy database as immutable ContactPhoneNumber
 * records. ListAsync passes LegacyParser the connection details, the private Parser delegate and
 * the ContactPhoneNumberLogic string from SourceColumns, and Parser turns each row's
 * DataReaderParserContext into one record. The inherited AuditRecord fields are filled in the same
 * initializer as the phone fields.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record ContactPhoneNumber : AuditRecord
{
    public required string Type { get; init; }

    public required long DisplayOrder { get; init; }

    public required string Value { get; init; }

    public required string Notes { get; init; }

    public required string ParentContactId { get; init; }

    public required string CountryCodeId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Value);

    /// <summary>
    /// All members are required, so leaving one out of this initializer is a compile error. The
    /// parent contact link is read from the SourceFieldValue column, and CountryCodeId from the
    /// UseCode column.
    /// </summary>
    static ContactPhoneNumber Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By(),
            Type = Context.Type(),
            DisplayOrder = Context.Sequence(),
            Value = Context.TryParseString(SourceColumns.PhoneNumberValue),
            Notes = Context.Notes(),
            ParentContactId = Context.TryParseString(SourceColumns.SourceFieldValue),
            CountryCodeId = Context.TryParseString(SourceColumns.UseCode)
        };

    public static IAsyncEnumerable<ContactPhoneNumber> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string logic = SourceColumns.ContactPhoneNumberLogic;

        return LegacyParser.ListAsync<ContactPhoneNumber>(ConnectionString, ConnectionType, Parser, logic, Token);
    }
}
