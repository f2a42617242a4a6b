/*
 * Reads a schema's AccessList table into RateClass records, each keyed by the Office_Name,
 * Client_Number, Matter_Number, User_Id, User_Category_Id and Slice columns together. Parser
 * classifies each row as matter-level or client-level from which of those columns are filled and
 * derives EffectiveDate from Slice. ListAsync passes Parser and the quoted table name to
 * LegacyParser.ListAsync for async streaming.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

internal record RateClass : LegacyRecord<(String Client_Num, String Matter_Num, String Office_Name, String User_Id, String User_Category_Id, Int64 Slice)>
{
    public required (String OfficeId, String Client_Num) ClientId { get; init; }

    public required (String OfficeId, String Client_Num, String Matter_Num) MatterId { get; init; }

    public required Boolean IsActive { get; init; }

    public required Boolean IsMatter { get; init; }

    public required Boolean IsClient { get; init; }

    public required String User_Id { get; init; }

    public required String User_Category_Id { get; init; }

    public required DateOnly? EffectiveDate { get; init; }

    public required Decimal Rate { get; init; }

    public required Decimal FlatAmount { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(
        System.DisplayBuilder Builder
    ) => base.GetDebuggerDisplayBuilder(Builder);

    private static RateClass Parser(System.Data.DataReaderParserContext Context)
    {
        // A non-blank Matter_Number makes the row matter-level, which sets IsMatter and fills
        // MatterId.
        Boolean Client_Information_Exists = Context.TryParseString("Matter_Number").IsNotBlank();
        // A row counts as client-level only when Office_Name is filled and Matter_Number is blank,
        // so IsMatter and IsClient are never both true. A row with neither column filled is
        // neither.
        Boolean Matter_Information_Exists = Context.TryParseString("Office_Name").IsNotBlank() && !Client_Information_Exists;
        // These tuples of "\0" strings are what MatterId and ClientId keep when the row is not of
        // that level; a client-level row, for example, keeps MatterId as ("\0", "\0", "\0").
        ValueTuple<string, string, string> Matter_Information = ("\0", "\0", "\0");
        ValueTuple<string, string> Client_Information = ("\0", "\0");
        if (Client_Information_Exists)
        {
            Matter_Information = Context.ParseMatterId("Office_Name", "Client_Number", "Matter_Number");
        }
        if (Matter_Information_Exists)
        {
            Client_Information = (Context.TryParseString("Office_Name"), Context.TryParseString("Client_Number"));
        }
        return new()
        {
            Id = (Context.TryParseString("Office_Name", false), Context.TryParseString("Client_Number", false), Context.TryParseString("Matter_Number", false), Context.TryParseString("User_Id", false), Context.TryParseString("User_Category_Id", false), Context.TryParseLong("Slice")),
            IsMatter = Client_Information_Exists,
            IsClient = Matter_Information_Exists,

            MatterId = Matter_Information,

            ClientId = Client_Information,

            IsActive = Context.TryParseString("Active").IsNotBlank(),
            User_Id = Context.TryParseString("User_Id"),
            User_Category_Id = Context.TryParseString("User_Category_Id"),
            EffectiveDate = Context.ParseDateInt("Slice"),
            FlatAmount = Context.TryParseDecimal("Flat_Amount"),
            Rate = Context.TryParseDecimal("Rate"),


        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<RateClass> ListAsync(
        String ConnectionString,
        UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
        String Schema,
        System.Threading.CancellationToken Token = default
    )
    {
        System.String TableName = "[" + Schema?.Replace("]", "]]") + "].[AccessList]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, TableName, Token);
    }
}
