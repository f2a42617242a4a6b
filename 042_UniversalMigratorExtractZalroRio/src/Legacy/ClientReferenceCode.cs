/*
 * Reads every row of one legacy table and maps each row into a ClientReferenceCode record holding
 * the row id, a reference code string and an optional contact id. ListAsync passes the static
 * Parser and a SELECT command to LegacyParser.ListAsync, which applies Parser to each row.
 */
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record ClientReferenceCode : LegacyRecord<long>
{
    /// <summary>
    /// Records compare EqualityContract inside Equals, so a ClientReferenceCode equals only another
    /// instance that reports this same type.
    /// </summary>
    protected override Type EqualityContract => typeof(ClientReferenceCode);


    public required long? Contactd_Id { get; init; }
    public required string Custom_ClientReferenceCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Custom_ClientReferenceCode)
            .Postfix.AddExpression(Contactd_Id);

    static ClientReferenceCode Parser(DataReaderParserContext Context)
    {
        return new ClientReferenceCode()
        {
            Id = Context.TryParseLong(ClientReferenceCodeMetadata.ID),
            Custom_ClientReferenceCode =
                Context.TryParseString(ClientReferenceCodeMetadata.CUSTOM_CLIENTREFERENCECODE)!,
            Contactd_Id = Context.TryParseLong(ClientReferenceCodeMetadata.CONTACTD_ID)
        };
    }
    public static IAsyncEnumerable<ClientReferenceCode> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        const string listCommand = $"SELECT * FROM {ClientReferenceCodeMetadata.CustomClientreferencecode}";

        return LegacyParser.ListAsync<ClientReferenceCode>(
            ConnectionString,
            ConnectionType,
            Parser,
            listCommand,
            Token);
    }

}
