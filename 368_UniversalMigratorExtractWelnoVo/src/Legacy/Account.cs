/*
 * Reads every row of the legacy Account table into Account records. ListAsync builds a select
 * whose aliases match the field names Parser reads, and hands both to LegacyParser.ListAsync,
 * which yields the records as an async sequence. Parser turns one row into a record keyed by the
 * account id and keeps the client, attorney, referral-source and creating-user ids as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using DateTime = System.DateTime;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal record Account : LegacyRecord<string>
{
    /// <summary>
    /// Because of required, every initializer must set these, so the null! default is only a
    /// placeholder that Parser always overwrites.
    /// </summary>
    public required string ReferenceCode { get; init; } = null!;
    public required string ClientId { get; init; } = null!;
    public required string OriginatingAttorneyId { get; init; } = null!;
    public required string ResponsibleAttorneyId { get; init; } = null!;
    public required string ReferralSourceId { get; init; } = null!;
    public required string Created_By_Id { get; init; } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data
            .Add(value: ReferenceCode)
            .Postfix
            .AddExpression(value: ClientId, name: @"client_id");
    }

    private static Account Parser(DataReaderParserContext Context)
    {
        // Each ! only silences the compiler, so a null TryParseString result would still be stored
        // in the non-nullable property.
        var Result = new Account
        {
            Id = Context.TryParseString(FieldName: @"Account_Id")!,
            ReferenceCode = Context.TryParseString(FieldName: @"reference_code")!,
            ClientId = Context.TryParseString(FieldName: @"client_id")!,
            OriginatingAttorneyId = Context.TryParseString(FieldName: @"orig_atty_id")!,
            ResponsibleAttorneyId = Context.TryParseString(FieldName: @"resp_atty_id")!,
            ReferralSourceId = Context.TryParseString(FieldName: @"ref_source_id")!,
            Created_By_Id = Context.TryParseString(FieldName: @"create_user_id")!
        };

        return Result;
    }

    public static IAsyncEnumerable<Account?> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // account_id is aliased to Account_Id because Parser reads that name; renaming one side
        // without the other breaks the mapping.
        var Query = $@"
select [account_id] as [Account_Id]
, [reference_code], [client_id], [orig_atty_id], [resp_atty_id], [ref_source_id]
, [create_user_id]
from [dbo].[Account]
";
        return LegacyParser.ListAsync(ConnectionString: ConnectionString, ConnectionType: ConnectionType,
            Parser: Parser, Query: Query, Token: Token);
    }
}
