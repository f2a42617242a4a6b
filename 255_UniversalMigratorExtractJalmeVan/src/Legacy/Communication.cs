/*
 * Reads email-like communications from the legacy Communication table, joined to MEmailBody, and
 * maps each row to a Communication record. ListAsync passes its SQL and Parser to
 * LegacyParser.ListAsync. Unlike City, no records are filtered out by Id afterwards. Parser turns
 * the three semicolon-separated address columns into de-duplicated arrays. It derives IsIncoming
 * from a numeric column through CommunicationDirection.
 */
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Linq;
using System;
namespace UniversalMigrator.Extract.JalmeVan.Legacy
{
    internal static class CommunicationDirection
    {
        /// <summary>
        /// Only a strictly positive value counts as incoming. For example, 1 gives true, while 0
        /// and -1 both give false.
        /// </summary>
        public static bool IsIncoming(long Incoming)
        {
            return Incoming > 0;
        }
    }
    internal record Communication : LegacyBase<long>
    {
        public required string Matter_Id { get; init; }
        public required long Staff_Id { get; init; }
        public required DateTime? Date_From { get; init; }
        public required ImmutableArray<string> EmailAddresses { get; init; }
        public required ImmutableArray<string> EmailAddresses_Recipient { get; init; }
        public required ImmutableArray<string> EmailAddresses_CC { get; init; }
        public required string Subject { get; init; }
        public required string Clip_Id { get; init; }
        public required bool IsIncoming { get; init; }
        public required bool EType { get; init; }
        public required bool Failed { get; init; }
        public required string BodyText { get; init; }
        /// <summary>Gets an expression that prints the values of objects within this instance rather than the instance itself.</summary>
        /// <param name="Builder">The builder that is being used for debugger display.</param>
        /// <returns>The appended output builder from <paramref name="Builder"/>.</returns>
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject).Postfix.AddExpression((object?)this.Matter_Id, "Mtr:").Postfix.AddExpression((object?)this.Staff_Id, "Sta:"); }

        private static Communication Parser(DataReaderParserContext Context)
        {
            // Each address column holds a semicolon-separated list. Empty entries are dropped by
            // the split, blank ones by WhereIsNotBlank, and repeats by Distinct, which uses
            // case-sensitive string equality. For example, "a@x;;a@x;b@y" becomes [a@x, b@y], but
            // "A@x;a@x" keeps both entries.
            var recipients = Context.TryParseString(Strings.CommunicationEmailAddresses_Recipient).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().Distinct().ToImmutableArray();
            var senders = Context.TryParseString(Strings.CommunicationEmailAddresses).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().Distinct().ToImmutableArray();
            var copies = Context.TryParseString(Strings.CommunicationEmailAddresses_CC).SplitSemicolon(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().Distinct().ToImmutableArray();
            return new()
            {
                Id = Context.TryParseLong(Strings.CommunicationId),
                Matter_Id = Context.TryParseString(Strings.CommunicationMatter_Id),
                Staff_Id = Context.TryParseLong(Strings.CommunicationStaff_Id),
                Date_From = Context.TryParseCustomDateTime(Strings.CommunicationDate_From, Strings.CommunicationDate_From_Format),
                EmailAddresses = senders,
                EmailAddresses_Recipient = recipients,
                EmailAddresses_CC = copies,
                Subject = Context.TryParseString(Strings.CommunicationSubject),
                BodyText = Context.TryParseString(Strings.CommunicationBodyText),
                Clip_Id = Context.TryParseString(Strings.CommunicationClip_Id),
                IsIncoming = CommunicationDirection.IsIncoming(Context.TryParseLong(Strings.CommunicationIncoming)),
                EType = Context.TryParseBool(Strings.CommunicationEType),
                Failed = Context.TryParseBool(Strings.CommunicationFailed),
                Raw_Content = Context.TryParseAllValues(),
            };
        }

        public static IAsyncEnumerable<Communication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // When DateFrom is null, the date falls back to the ClipID text before its first '-',
            // with any '$' removed and cast to datetime. In the address columns, CR LF pairs and
            // tabs are replaced with spaces before the C# split runs. Because of the left join and
            // the filter, a communication is kept if it has no body row or if a body row has
            // External = 0. It yields one row per such body row.
            const string sql = @"Select
	C.Id As Comm_Id,
	Matter_Id As Comm_Matter_Id,
	Staff_Id As Comm_Staff_Id,
	cast(Isnull(DateFrom,
      cast(REPLACE(LEFT(ClipID, CHARINDEX('-', ClipID) - 1),'$','') as datetime)) as datetime) As Comm_Date_From,
	Replace(Replace(ClipEmailTo, CHAR(13) + CHAR(10), ' '),CHAR(9),' ') As Comm_EmailAddresses_Recipient,
	Replace(Replace(ClipEmailFrom, CHAR(13) + CHAR(10), ' '),CHAR(9),' ') As Comm_EmailAddresses,
	Replace(Replace(ClipEmailCC, CHAR(13) + CHAR(10), ' '),CHAR(9),' ') As Comm_EmailAddresses_CC,
    Subject As Comm_Subject,
    BodyText As Comm_BodyText,
    ClipId As Comm_Clip_Id,
    Incoming As Comm_Incoming,
    EDocument As Comm_EType,
    Acknowledge As Comm_Failed
From Communication As C
    Left Outer Join MEmailBody As B On (C.Id = B.Communication_Id)
    Where (B.External = 0 Or B.Communication_Id Is Null);";
            // The stream is returned unfiltered, so records with Id 0 are passed on as they are.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }

}
