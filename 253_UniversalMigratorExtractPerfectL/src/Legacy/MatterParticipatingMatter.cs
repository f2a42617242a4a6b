/*
 * Describes a link between one matter and another participating matter and reads every such link
 * from the legacy database. Parser maps each row's columns onto the record, and ListAsync passes
 * Parser with SqlServer.QueryParticipatingMatters to LegacyParser.ListAsync. The record carries
 * client and matter codes but does not implement IHasMatter or IHasClient. It reads those codes
 * with TryParseString rather than the ClientCode and MatterCode helpers that MatterNote uses.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterParticipatingMatter : LegacyRecord<string>
{
   public required string RoleId { get; set; }

   public required string Subject { get; init; }

   public required string ClientCode { get; init; }

   public required string MatterCode { get; init; }

   public required string ClientCode_Alt { get; init; }

   public required string MatterCode_Alt { get; init; }

   public required string ClientCode_Root { get; init; }

   public required string MatterCode_Root { get; init; }

   /// <summary>
   /// The debugger text shows the subject, then appends RoleId as an expression joined by
   /// SqlServer.KeyValueDelimiter.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.
      GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Postfix.AddExpression(RoleId,
      SqlServer.KeyValueDelimiter);

   private static MatterParticipatingMatter Parser(DataReaderParserContext Context) => new()
   {
      Id = Context.TryParseString(SqlServer.Columns.MatterID),
      RoleId = Context.TryParseString(SqlServer.Columns.ReferenceCode),
      Subject = Context.Notes(SqlServer.Columns.Note),
      ClientCode = Context.TryParseString(SqlServer.Columns.ClientCode),
      MatterCode = Context.TryParseString(SqlServer.Columns.MatterCode),
      ClientCode_Alt = Context.TryParseString(SqlServer.Columns.ClientCode_Alt),
      MatterCode_Alt = Context.TryParseString(SqlServer.Columns.MatterCode_Alt),
      ClientCode_Root = Context.TryParseString(SqlServer.Columns.ClientCode_Root),
      MatterCode_Root = Context.TryParseString(SqlServer.Columns.MatterCode_Root)
   };

   public static IAsyncEnumerable<MatterParticipatingMatter> ListAsync(string ConnectionString,
      DatabaseConnectionType ConnectionType, CancellationToken Token = default)
   {
      var sql = SqlServer.QueryParticipatingMatters;
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
   }
}
