/*
 * Reads every row of dbo.Contact_Address_Phone and turns each into a ContactAddressPhone by giving
 * the SELECT text and Parser to LegacyParser.ListAsync. Parser finds columns by the names the
 * query selects, so the two must stay in step. Phone_Type_ID is the same column name that
 * ContactAddressPhoneType reads as its Id, so a phone row's PhoneTypeId can be matched to a type
 * record by value.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record ContactAddressPhone : LegacyRecord<long>
{
    public required long? AddressId { get; init; }
    public required long PhoneTypeId { get; init; }
    public required string PhoneNumber { get; init; }
    public required string Subject { get; init; }
    /// <summary>
    /// The display shows Subject, with PhoneTypeId rather than AddressId as the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject)
            .Postfix.AddExpression(PhoneTypeId);
    private static ContactAddressPhone Parser(DataReaderParserContext Context)
        => new() {
                Id = Context.Id(),
                AddressId = Context.TryParseLong("Address_ID").ZeroIsNull(),
                PhoneTypeId = Context.TryParseLong("Phone_Type_ID"),
                PhoneNumber = Context.TryParseString("Phone_Number"),
                Subject = Context.TryParseString("Subject")
            };
    public static IAsyncEnumerable<ContactAddressPhone> ListAsync(string ConnectionString,
                                                                  DatabaseConnectionType ConnectionType,
                                                                  CancellationToken Token = default)
    {
        const string CommandText = """
                                   SELECT [ID]
                                        , [Address_ID]
                                        , [Phone_Type_ID]
                                        , [Phone_Number]
                                        , [Subject]
                                     FROM [dbo].[Contact_Address_Phone]
                                   """;
        return LegacyParser.ListAsync(ConnectionString,
                         ConnectionType,
                         Parser,
                         CommandText,
                         Token);
    }
}
