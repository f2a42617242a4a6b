/*
 * Loads contact postal-address rows from the legacy database as immutable ContactPostalAddress
 * records. ListAsync passes LegacyParser the connection details, the private Parser delegate and
 * the ContactPostalAddressLogic string from SourceColumns, and Parser turns each row's
 * DataReaderParserContext into one record. The AuditRecord fields are filled first, then the
 * address type, display order, street lines, city, region, postal code, parent link, country and
 * notes.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

internal record ContactPostalAddress : AuditRecord
{
    public required string Type { get; init; }

    public required long DisplayOrder { get; init; }

    public required string Street1 { get; init; }

    public required string Street2 { get; init; }

    public required string City { get; init; }

    public required string Region { get; init; }

    public required string PostalCode { get; init; }

    public required string Notes { get; init; }

    public required string CountryId { get; init; }

    public required string ParentContactId { get; init; }

    /// <summary>
    /// The debugger text adds only the address type and the first street line to the base display,
    /// so Street2, City and PostalCode are not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Street1);

    /// <summary>
    /// Every member is required, so a new required property also needs a column read here.
    /// ParentContactId comes from the generic SourceFieldValue column and CountryId from UseCode,
    /// not from address-specific columns.
    /// </summary>
    static ContactPostalAddress Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.Id(),
            Created_At = Context.Created_At(),
            Updated_At = Context.Updated_At(),
            Created_By = Context.Created_By(),
            Updated_By = Context.Updated_By(),
            Type = Context.Type(),
            DisplayOrder = Context.Sequence(),
            Street1 = Context.TryParseString(SourceColumns.Street1),
            Street2 = Context.TryParseString(SourceColumns.Street2),
            City = Context.TryParseString(SourceColumns.City),
            Region = Context.TryParseString(SourceColumns.Region),
            PostalCode = Context.TryParseString(SourceColumns.PostalCode),
            ParentContactId = Context.TryParseString(SourceColumns.SourceFieldValue),
            CountryId = Context.TryParseString(SourceColumns.UseCode),
            Notes = Context.Notes()
        };

    public static IAsyncEnumerable<ContactPostalAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string logic = SourceColumns.ContactPostalAddressLogic;

        return LegacyParser.ListAsync<ContactPostalAddress>(ConnectionString, ConnectionType, Parser, logic, Token);
    }
}
