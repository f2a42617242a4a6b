/*
 * Loads the rows of the Communications table whose DELETED flag is null or zero and turns each one
 * into an immutable Communication record. ListAsync passes its SQL text and the static Parser to
 * LegacyParser.ListAsync, which hands each row to Parser through a DataReaderParserContext. The
 * three recipient columns become immutable arrays with empty entries removed and repeated
 * addresses collapsed. Contact_Id and From_User_Id both come from the SENDER column, read in two
 * different ways.
 */
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data.Common;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Data;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

internal record Communication : LegacyBase<string>
{
    public required DateTime? Date_From { get; init; }

    public required string From_User_Id { get; init; }

    public required string Contact_Id { get; init; }

    public required ImmutableArray<string> To { get; init; }

    public required ImmutableArray<string> To_CC_Email { get; init; }

    public required ImmutableArray<string> To_BCC_Email { get; init; }

    public required string From_Email { get; init; }

    public required string From_Name { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required string Description_HTML { get; init; }

    public required string Description_Signature { get; init; }

    public required DateTime? Date_Deleted { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base display comes first. Contact_Id is appended as a labelled expression and
        // Subject as plain data, so both show in the debugger next to the Id.
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Contact_Id, @"$.Contact_Id").Data.Add(Subject);
    }

    static Communication Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("@NO", true)
        , To = ImmutableArray.ToImmutableArray(Context.TryParseString("TO_MAIL", true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct())
        , Date_From = Context.TryParseDateTime("DATE_FROM").OldIsNull()
        , Contact_Id = Context.ContactId("SENDER")
        , From_User_Id = Context.TryParseString("SENDER", true)
        , To_CC_Email = ImmutableArray.ToImmutableArray(Context.TryParseString("CC_MAIL", true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct())
        , To_BCC_Email = ImmutableArray.ToImmutableArray(Context.TryParseString("BCC_MAIL", true).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct())
        , From_Email = Context.TryParseString("FROM_MAIL", true)
        , From_Name = Context.TryParseString("FROM_NAME", true)
        , Subject = Context.TryParseString("SUBJECT", true)
        , Description = Context.TryParseString("DescriptionT", true)
        , Description_HTML = Context.TryParseString("HTMLDESC", true)
        , Description_Signature = Context.TryParseString("SIGNATURE", true)
        , Date_Deleted = Context.TryParseDateTime("DATE_DELETED").OldIsNull()
        , Created_At = Context.Created_At("DateEntered")
        , Created_By = Context.Created_By("EnteredBy")
        , Updated_At = Context.Updated_At("ModifiedDate")
        , Updated_By = Context.Updated_By("ModifiedBy")
    };

    public static System.Collections.Generic.IAsyncEnumerable<Communication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // ISNULL(DELETED, 0) keeps rows whose DELETED value is NULL as well as 0. The DATE_DELETED
        // column is still read into Date_Deleted for the rows that pass.
        const string sql = @"SELECT * FROM Communications WHERE ISNULL(DELETED, 0) = 0";

        // The connection type and the cancellation token are passed through unchanged. Parser is
        // called once for each row the query returns.
        return LegacyParser.ListAsync<Communication>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
