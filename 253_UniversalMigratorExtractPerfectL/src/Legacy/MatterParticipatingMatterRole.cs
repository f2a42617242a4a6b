/*
 * Describes a role that a participating matter can hold, keyed by its reference code. ListAsync
 * lists every role through LegacyParser.ListAsync, using SqlServer.QueryParticipatingMatterRoles
 * and the private Parser.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterParticipatingMatterRole : LegacyRecord<string>
{
   public required string ReferenceCode { get; init; }

   public required string Subject { get; init; }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.
      GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

   private static MatterParticipatingMatterRole Parser(DataReaderParserContext Context)
   {
      // The reference code is read once and stored as both Id and ReferenceCode, so the two always
      // match.
      var key = Context.TryParseString(SqlServer.Columns.ReferenceCode);

      return new MatterParticipatingMatterRole
      {
         Id = key,
         ReferenceCode = key,
         Subject = Context.Description(SqlServer.Columns.Description)
      };
   }

   public static IAsyncEnumerable<MatterParticipatingMatterRole>
      ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
   {
      var sql = SqlServer.QueryParticipatingMatterRoles;
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
   }
}
