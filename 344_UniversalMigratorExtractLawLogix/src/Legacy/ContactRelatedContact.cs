using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record ContactRelatedContact
    : LegacyRecord<long>
{
    public required long Parent_Id { get; init; }

    public required long Child_Id { get; init; }

    public required string Role { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Role);

    /// <summary>
    /// PARENTID is read from the same DynamicSettingId column as ID, so Parent_Id always equals Id
    /// for these rows.
    /// </summary>
    private static ContactRelatedContact Parser(DataReaderParserContext Context) => new ContactRelatedContact
    {
        Id = Context.TryParseLong("ID"),
        Parent_Id = Context.TryParseLong("PARENTID"),
        Child_Id = Context.TryParseLong("CHILDID"),
        Role = Context.TryParseString("ROLE", true)
    };

    /// <summary>
    /// Returns only settings in the AddressBookUses folder whose key association is ContactId, one
    /// link per row.
    /// </summary>
    public static IAsyncEnumerable<ContactRelatedContact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // LX_CONTACT.. ADDRESSBOOKSETTINGS. Setting
        // When CHILDID is AddressBookId LX_CONTACT.. ADDRESSBOOKSETTINGS. Setting Text = 'AddressBookUses'
        // PARENTID in this case is the AddressBook having the Contact, so we need that before we can make AddressBookParticipants join to Contact
        var ContactQuery = @"
SELECT 
	dt.DynamicSettingId as 'ID', 
	dt.DynamicSettingId as 'PARENTID',
	dt.ContactId as 'CHILDID',
	dt.VersionNumber as 'ROLE'
FROM 
	DynamicSetting dt
WHERE 
	dt.FolderId = 'AddressBookUses' AND dt.KeyAssociationId = 'ContactId'
";

        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            ContactQuery,
            Token
        );
    }
}
