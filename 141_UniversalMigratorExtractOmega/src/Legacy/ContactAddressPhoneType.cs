/*
 * Loads the phone type lookup from dbo.Contact_Address_Phone_Type as ContactAddressPhoneType
 * records, each holding a key and a Subject. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record ContactAddressPhoneType : LegacyRecord<long>
{
    public required string Subject { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject);
    private static ContactAddressPhoneType Parser(DataReaderParserContext Context)
        => new() {
                Id = Context.TryParseLong("Phone_Type_ID"),
                Subject = Context.TryParseString("Subject")
            };
    public static IAsyncEnumerable<ContactAddressPhoneType> ListAsync(string ConnectionString,
                                                                      DatabaseConnectionType ConnectionType,
                                                                      CancellationToken Token = default)
    {
        const string CommandText = """
                                   SELECT [Phone_Type_ID]
                                        , [Subject]
                                     FROM [dbo].[Contact_Address_Phone_Type]
                                   """;
        return LegacyParser.ListAsync(ConnectionString,
                         ConnectionType,
                         Parser,
                         CommandText,
                         Token);
    }
}
