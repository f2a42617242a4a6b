/*
 * Holds one legacy gender row as an immutable record with a string Id and a subject. ListAsync
 * passes a SQL text and the private Parser to LegacyParser, which maps each row. ToString and
 * PrintMembers produce record-style text for this record.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy
{
   internal record Gender : LegacyRecord<string>
   {
      public required string Subject
      {
         get;
         init;
      }

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      {
         return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
      }

      private static Gender Parser(DataReaderParserContext Context)
      {
         // Each row produces two string values and no status flag.
         return new Gender
         {
            Id = Context.TryParseString(a.bi.xh(), true),
            Subject = Context.TryParseString(a.bi.xi(), true)
         };
      }

      public static IAsyncEnumerable<Gender> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
      {
         string sql = a.bi.xj();
         // The connection settings and token are passed to LegacyParser unchanged.
         return LegacyParser.ListAsync<Gender>(ConnectionString, ConnectionType, Parser, sql, Token);
      }

      public override string ToString()
      {
         StringBuilder result = new();
         result.Append(a.bi.xk());
         result.Append(a.bi.rw());
         // Because PrintMembers always returns true, a space always comes before the closing
         // brace.
         if (PrintMembers(result)) { result.Append(' '); }
         result.Append('}');
         return result.ToString();
      }

      protected override bool PrintMembers(StringBuilder builder)
      {
         // Base members are printed first, with the separator only when the base wrote any.
         if (base.PrintMembers(builder)) { builder.Append(a.bi.rx()); }
         builder.Append(a.bi.uj());
         builder.Append(Subject);
         return true;
      }
   }
}
