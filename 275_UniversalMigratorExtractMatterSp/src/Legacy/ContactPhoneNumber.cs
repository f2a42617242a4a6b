/*
 * Loads contact phone entries from the CONTACTPHONE table as immutable ContactPhoneNumber records.
 * ListAsync passes a fixed SQL query and the private Parser to LegacyParser.ListAsync, which
 * yields the records asynchronously. Parser builds one record from one reader context.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

/// <summary>
/// The Id tuple is ordered as (ContactId, PhoneNumberTypeId, PhoneNumber, InfoTypeId), the same
/// order Parser uses to build it.
/// </summary>
internal record ContactPhoneNumber : LegacyRecord<(long, string, string, string)>
{
    public required long ContactId { get; init; }
    public required string PhoneNumberTypeId { get; init; }
    public required string PhoneNumber { get; init; }
    public required string InfoTypeId { get; init; }
    public required long DisplayOrder { get; init; }
    public required bool IsActive { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(PhoneNumber);
    }

    /// <summary>
    /// The three string key columns are read first with false as the second argument, and those
    /// values form Id. The string properties are then read again with the one-argument overload, so
    /// Id and the properties come from separate calls.
    /// </summary>
    private static ContactPhoneNumber Parser(DataReaderParserContext Context)
    {
        var ContactId = Context.TryParseLong("ContactId");
        var PhoneNumberTypeId = Context.TryParseString("PhoneNumberTypeId", false);
        var PhoneNumber = Context.TryParseString("PhoneNumber", false);
        var InfoTypeId = Context.TryParseString("InfoTypeId", false);

        return new ContactPhoneNumber()
        {
            Id = (ContactId, PhoneNumberTypeId, PhoneNumber, InfoTypeId),
            ContactId = ContactId,
            PhoneNumberTypeId = Context.TryParseString("PhoneNumberTypeId")!,
            PhoneNumber = Context.TryParseString("PhoneNumber")!,
            InfoTypeId = Context.TryParseString("InfoTypeId")!,
            DisplayOrder = Context.TryParseLong("DisplayOrder"),
            IsActive = Context.TryParseBool("IsActive")
        };
    }

    public static IAsyncEnumerable<ContactPhoneNumber> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The aliases rename source columns to the names Parser asks for, such as PhoneNumberType
        // to PhoneNumberTypeId and Active to IsActive. Both sides must change together.
        string Command = "SELECT ContactId, PhoneNumberType AS PhoneNumberTypeId, PhoneNumber, InfoType AS InfoTypeId, DisplayOrder, Active as IsActive FROM CONTACTPHONE";

        return LegacyParser.ListAsync<ContactPhoneNumber>(ConnectionString, ConnectionType, Parser, Command, Token);
    }
}
