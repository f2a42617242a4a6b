/*
 * Loads the rows of the CommunicationsAccounting table whose DELETED flag is null or zero and maps
 * each one to an immutable CommunicationAccounting record. It follows the same path as
 * Communication: ListAsync gives its SQL and Parser to LegacyParser.ListAsync, which calls Parser
 * once per row. Unlike Communication, there is no plain-text description, the send date comes from
 * DATE_SEND, and Created_At is read from DATE_FROM rather than DateEntered.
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

internal record CommunicationAccounting : LegacyBase<string>
{
    public required string Contact_Id { get; init; }

    public required string From_UserId { get; init; }

    public required string From_Email { get; init; }

    public required string From_Name { get; init; }

    public required ImmutableArray<string> To_Email { get; init; }

    public required ImmutableArray<string> To_CC_Email { get; init; }

    public required ImmutableArray<string> To_BCC_Email { get; init; }

    public required string Subject { get; init; }

    public required string Description_Html { get; init; }

    public required string Signature_Html { get; init; }

    public required DateTime? Date_Deleted { get; init; }

    public required DateTime? Date_Sent { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger text matches Communication: the base display, then Contact_Id as an
        // expression and Subject as data.
        return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Contact_Id, @"$.Contact_Id").Data.Add(Subject);
    }

    static CommunicationAccounting Parser(DataReaderParserContext Context)
    {
        // Each recipient list is built in a local before the initializer, with empty entries
        // dropped and exact duplicates removed. For example, a TO_MAIL value containing the same
        // address twice plus an empty entry yields a one-element array.
        string TO_MAIL = Context.TryParseString("TO_MAIL", true);
        ImmutableArray<string> To_Email = ImmutableArray.ToImmutableArray(TO_MAIL.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct());

        string CC_MAIL = Context.TryParseString("CC_MAIL", true);
        ImmutableArray<string> To_CC_Email = ImmutableArray.ToImmutableArray(CC_MAIL.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct());

        string BCC_MAIL = Context.TryParseString("BCC_MAIL", true);
        ImmutableArray<string> To_BCC_Email = ImmutableArray.ToImmutableArray(BCC_MAIL.SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).Distinct());

        return new()
        {
            Id = Context.TryParseString("@NO", true)
          , Contact_Id = Context.ContactId("SENDER")
          , Date_Deleted = Context.TryParseDateTime("DATE_DELETED").OldIsNull()
          , Date_Sent = Context.TryParseDateTime("DATE_SEND").OldIsNull()
          , From_UserId = Context.TryParseString("SENDER", true)
          , From_Email = Context.TryParseString("FROM_MAIL", true)
          , From_Name = Context.TryParseString("FROM_NAME", true)
          , To_Email = To_Email
          , To_CC_Email = To_CC_Email
          , To_BCC_Email = To_BCC_Email
          , Subject = Context.TryParseString("SUBJECT", true)
          , Description_Html = Context.TryParseString("HTMLDESC", true)
          , Signature_Html = Context.TryParseString("SIGNATURE", true)
          , Created_At = Context.Created_At("DATE_FROM")
          , Created_By = Context.Created_By("EnteredBy")
          , Updated_At = Context.Updated_At("ModifiedDate")
          , Updated_By = Context.Updated_By("ModifiedBy")
        };
    }

    public static System.Collections.Generic.IAsyncEnumerable<CommunicationAccounting> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // A NULL value in DELETED counts as not deleted here.
        const string sql = @"SELECT * FROM CommunicationsAccounting WHERE ISNULL(DELETED, 0) = 0";

        return LegacyParser.ListAsync<CommunicationAccounting>(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
