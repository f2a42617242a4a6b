/*
 * Reads every row of dbo.Contact_Address_Email, with no filter or ordering, and turns each into a
 * ContactAddressEmail. ListAsync hands the SELECT text and the private Parser to
 * LegacyParser.ListAsync. Parser looks up each column by the name the query selects, so a column
 * added to or renamed in one must be changed in the other.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Omega.Legacy;
internal record ContactAddressEmail : LegacyRecord<long>
{
    public required long? AddressId { get; init; }
    public required string EmailAddress { get; init; }
    public required string Subject { get; init; }
    /// <summary>
    /// The debugger display adds Subject as data and AddressId as a postfix expression, after
    /// whatever the base LegacyRecord adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(Subject)
            .Postfix.AddExpression(AddressId);
    private static ContactAddressEmail Parser(DataReaderParserContext Context)
        => new() {
                Id = Context.Id(),
                AddressId = Context.TryParseLong("Address_ID").ZeroIsNull(),
                EmailAddress = Context.TryParseString("Email_Address"),
                Subject = Context.TryParseString("Subject")
            };
    public static IAsyncEnumerable<ContactAddressEmail> ListAsync(string ConnectionString,
                                                                  DatabaseConnectionType ConnectionType,
                                                                  CancellationToken Token = default)
    {
        const string CommandText = """
                                   SELECT [ID]
                                        , [Address_ID]
                                        , [Email_Address]
                                        , [Subject]
                                     FROM [dbo].[Contact_Address_Email]
                                   """;
        return LegacyParser.ListAsync(ConnectionString,
                         ConnectionType,
                         Parser,
                         CommandText,
                         Token);
    }
}
