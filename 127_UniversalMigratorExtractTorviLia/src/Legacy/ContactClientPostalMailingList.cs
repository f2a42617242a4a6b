/*
 * Reads rows of the legacy Contact_Mailing_List_Postal_Address table into
 * ContactClientPostalMailingList records, each pairing a contact postal id with a mailing list
 * code. ListAsync builds the query for one schema and returns records through
 * LegacyParser.ListAsync, with Parser mapping each row. Unlike ContactClientPostal, a row counts
 * as a client when both of its client id columns pass IsNotBlank, not by its display order.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The key spans six columns, so two rows for the same contact and list that differ in
/// Display_Order or Location are distinct records.
/// </summary>
internal record ContactClientPostalMailingList
    : LegacyRecord<(string Client_Id, string Contact_Id, long Contact_Mailing_List_Id, string Mailing_List_Code, long Display_Order, string Location)>
{
    /// <summary>
    /// If <see langword="true"/>, is a <c>Client</c>; otherwise a <c>Prospect</c>.
    /// </summary>
    public required bool IsClient { get; init; }

    /// <summary>
    /// Client or Prospect
    /// </summary>
    public required ValueTuple<string, string> ClientId { get; init; }

    /// <summary>
    /// Contact Postal Address Id
    /// </summary>
    public required ValueTuple<long, string> ContactPostalId { get; init; }

    /// <summary>
    /// The mailing list code
    /// </summary>
    public required string MailingList_Code { get; init; }

    /// <summary>
    /// The sort order
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    /// Who created the record
    /// </summary>
    public required string Created_ByUserId { get; init; }

    /// <summary>
    /// When <see cref="Created_ByUserId"/> created the record
    /// </summary>
    public required DateOnly? Created_At { get; init; }

    /// <summary>
    /// The debugger shows the mailing list code as data and appends ClientId and ContactPostalId as
    /// named expressions.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(MailingList_Code)
            .Postfix.AddExpression(ClientId, nameof(ClientId))
            .Postfix.AddExpression(ContactPostalId, nameof(ContactPostalId));

    /// <summary>
    /// Builds one record from the current reader row. The key and the DisplayOrder property both use
    /// the Display_Order column.
    /// </summary>
    static ContactClientPostalMailingList
        Parser(DataReaderParserContext Context)
    {
        (string Client_Id, string Contact_Id, long Contact_Mailing_List_Id, string Mailing_List_Code, long Display_Order,
            string Location) id = (
            Context.TryParseString(nameof(CALP_Client_And_Client_Id.Client_Id))!,
            Context.TryParseString(nameof(CALP_Client_And_Client_Id.Contact_Id))!,
            Context.TryParseLong(nameof(CMLP_Client_And_Client_Id.Contact_Mailing_List_Id)),
            Context.TryParseString(nameof(CMLP_Client_And_Client_Id.Mailing_List_Code))!,
            Context.TryParseLong(nameof(CMLP_Client_And_Client_Id.Display_Order)),
            Context.TryParseString(nameof(CMLP_Client_And_Client_Id.Location))!
        );
        // Client_Id and Contact_Id are read a second time with isNullable: true. ClientId and the
        // client test use this reading, while the key above uses the reading without that flag.
        var clientID = (
            Context.TryParseString(nameof(CALP_Client_And_Client_Id.Client_Id), isNullable: true)!,
            Context.TryParseString(nameof(CALP_Client_And_Client_Id.Contact_Id), isNullable: true)!
        );
        // Both ids must pass IsNotBlank, so ("C1", "K7") gives a client, while a blank in either
        // position makes the row a prospect.
        bool isClient = (clientID.Item1).IsNotBlank() && (clientID.Item2).IsNotBlank();
        // nameof yields only the member name, so ContactClientPostal.Location and
        // CMLP_Client_And_Client_Id.Location both read the Location column. ContactPostalId
        // therefore pairs Contact_Postal_Id with the same Location as the key. Created_At comes
        // from ParseDateInt and may be null.
        return new()
        {
            Id = id,
            IsClient = isClient,
            ContactPostalId = (
                Context.TryParseLong(nameof(CALP_Client_And_Client_Id.Contact_Postal_Id)),
                Context.TryParseString(nameof(ContactClientPostal.Location))!
            ),
            ClientId = clientID,
            MailingList_Code = Context.TryParseString(nameof(CMLP_Client_And_Client_Id.Mailing_List_Code))!,
            DisplayOrder = Context.TryParseLong(nameof(CMLP_Client_And_Client_Id.Display_Order)),
            Created_ByUserId = Context.TryParseString(nameof(UserRecordBase.Created_By_User_Id), isNullable: true)!,
            Created_At = Context.ParseDateInt(nameof(UserRecordBase.Created_At))
        };
    }

    public static IAsyncEnumerable<ContactClientPostalMailingList>
        ListAsync(
            string ConnectionString,
            DatabaseConnectionType ConnectionType,
            string Schema,
            CancellationToken Token = default)
    {
        // The schema name is concatenated into the SQL text between the SelectStar prefix and the
        // table name.
        string query = LegacyParser.SelectStar
            + Schema
            + ".Contact_Mailing_List_Postal_Address]";
        // Follows the same pattern as ContactClientPostal.ListAsync, passing this type's Parser to
        // LegacyParser.ListAsync.
        return LegacyParser
            .ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            query,
            Token);
    }
}
