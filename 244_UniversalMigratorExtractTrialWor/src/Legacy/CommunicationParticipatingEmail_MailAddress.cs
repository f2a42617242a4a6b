/*
 * Reads e-mail recipient rows from the legacy database and turns each into a record holding its
 * mail communication id, display order, recipient role and address. ListAsync hands a fixed join
 * query and the row-mapping Parser to LegacyParser.ListAsync, which yields the records as an async
 * sequence. Parser maps the numeric RecipientType codes 0 to 3 onto To, Cc, Bcc and From, and any
 * other code onto Unknown.
 */
namespace UniversalMigrator.Extract.TrialWorks.Legacy;

using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

/// <summary>Represents a <strong>Mail address</strong>, related to a <see cref="CommunicationParticipatingEmail"/> via the <c>CommunicationParticipatingEmail_MailAddress</c> relationship.</summary>
/// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/Document.htm"><c>Document (Table)</c></see>.</remarks>
/// <seealso cref="CommunicationParticipatingEmail"/>
internal record CommunicationParticipatingEmail_MailAddress : LegacyRecord, IEquatable<CommunicationParticipatingEmail_MailAddress>
{
    /// <summary>
    /// Join key to the parent mail communication; the query reads it from the
    /// DocumentChange_Documents link table, not from Document itself.
    /// </summary>
    public required Int64 CommunicationId_Documents_Mail { get; init; }
    /// <remarks>See <see href="https://www.trialworks.com/">TrialWorks</see>'s documentation for <see href="https://www.trialworks.com/s/TrialWorksEnterprise/doc/en-US/TW_DataDictionary.htm#Tables/Document.htm#Columns/Document_DisplayOrder"><c>Document.DisplayOrder</c></see>.</remarks>
    public required Int64 DisplayOrder { get; init; }
    /// <summary>
    /// Not a source column: Parser derives it from the numeric RecipientType.
    /// </summary>
    public required CommunicationParticipatingPacketRole Role { get; init; }
    public required string Email { get; init; }

    /// <summary>
    /// Adds the role to the type part and the address to the data part of the debugger display,
    /// after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Role).Data.Add(Email);
    }

    static CommunicationParticipatingEmail_MailAddress Parser(DataReaderParserContext Context)
    {
        // Example: RecipientType 2 gives Bcc, while a code outside 0 to 3, such as 7, gives
        // Unknown instead of an error.
        CommunicationParticipatingPacketRole role = Context.TryParseLong("RecipientType") switch
        {
            0 => CommunicationParticipatingPacketRole.To,
            1 => CommunicationParticipatingPacketRole.Cc,
            2 => CommunicationParticipatingPacketRole.Bcc,
            3 => CommunicationParticipatingPacketRole.From,
            _ => CommunicationParticipatingPacketRole.Unknown,
        };
        return new CommunicationParticipatingEmail_MailAddress
        {
            CommunicationId_Documents_Mail = Context.TryParseLong("CommunicationId_Documents_Mail"),
            DisplayOrder = Context.TryParseLong("DisplayOrder"),
            Email = Context.TryParseString("Recipient", true),
            Role = role,
        };
    }

    /// <summary>
    /// Nothing is filtered after parsing, so rows with an Unknown role or an empty recipient still
    /// produce records.
    /// </summary>
    public static IAsyncEnumerable<CommunicationParticipatingEmail_MailAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Document rows reach their mail communication through the two link tables
        // DocumentClause_Documents and DocumentChange_Documents, and the inner joins drop any
        // document lacking either link. Sorting by communication id and then display order
        // delivers the recipients of one mail together and in their display order.
        const string sql = "SELECT dcm.CommunicationId_Documents_Mail, d.DisplayOrder, d.Recipient, d.RecipientType FROM dbo.Document AS d INNER JOIN dbo.DocumentClause_Documents AS DocumentClause_Documents ON d.DocumentId = DocumentClause_Documents.DocumentId_Documents INNER JOIN dbo.DocumentChange_Documents AS dcm ON DocumentClause_Documents.DocumentId_DocumentChange_Documents = dcm.DocumentId_DocumentChange_Documents ORDER BY CommunicationId_Documents_Mail ASC, DisplayOrder ASC";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
