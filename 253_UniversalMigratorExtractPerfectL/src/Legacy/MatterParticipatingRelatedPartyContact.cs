/*
 * Describes a related-party contact taking part in a matter, with its client and matter codes and
 * the contact and role identifiers. It lists every such row from the legacy database by passing
 * the private Parser and SqlServer.QueryParticipatingRelatedPartyContacts to
 * LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterParticipatingRelatedPartyContact : LegacyRecord<string>, IHasMatter, IHasClient
{
   public required string ClientCode { get; init; }

   public required string MatterCode { get; init; }

   public required string RelatedPartyContactId { get; init; }

   public required string RelatedPartyRoleId { get; init; }

   /// <summary>
   /// Adds nothing to the base debugger text.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.
      GetDebuggerDisplayBuilder(Builder);

   private static MatterParticipatingRelatedPartyContact Parser(DataReaderParserContext Context) => new()
   {
      Id = Context.RecordId(SqlServer.Columns.MatterID),
      ClientCode = Context.ClientCode(SqlServer.Columns.ClientCode),
      MatterCode = Context.MatterCode(SqlServer.Columns.MatterCode),
      RelatedPartyContactId = Context.TryParseString(SqlServer.Columns.RelatedPartyContactID),
      RelatedPartyRoleId = Context.TryParseString(SqlServer.Columns.PropertyRoleCode)
   };

   public static IAsyncEnumerable<MatterParticipatingRelatedPartyContact> ListAsync(string ConnectionString,
      DatabaseConnectionType ConnectionType, CancellationToken Token = default)
   {
      var sql = SqlServer.QueryParticipatingRelatedPartyContacts;
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
   }
}
