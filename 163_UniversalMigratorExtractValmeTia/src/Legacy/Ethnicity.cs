/*
 * Holds one legacy ethnicity row as an immutable record with a string Id and a subject. ListAsync
 * gives LegacyParser a SQL text and the private Parser, which maps each row. ToString and
 * PrintMembers produce record-style text, and the debugger view shows only the subject.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy
{
   internal record Ethnicity : LegacyRecord<string>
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

      private static Ethnicity Parser(DataReaderParserContext context)
      {
         // Both values are read with TryParseString using the same second argument, and no flag is
         // read for this record.
         return new Ethnicity
         {
            Id = context.TryParseString(a.bi.xd(), true),
            Subject = context.TryParseString(a.bi.xe(), true)
         };
      }

      public static IAsyncEnumerable<Ethnicity> ListAsync(
         string ConnectionString,
         DatabaseConnectionType ConnectionType,
         CancellationToken Token = default)
      {
         string sqlCommand = a.bi.xf();
         // The static Parser is passed as the per-row factory, with the connection settings and
         // token unchanged.
         return LegacyParser.ListAsync<Ethnicity>(ConnectionString, ConnectionType, Parser, sqlCommand, Token);
      }

      public override string ToString()
      {
         StringBuilder builder = new();
         builder.Append(a.bi.xg());
         builder.Append(a.bi.rw());
         // A true result from PrintMembers, which is always returned here, adds the space before
         // the brace.
         if (PrintMembers(builder)) { builder.Append(' '); }
         builder.Append('}');
         return builder.ToString();
      }

      protected override bool PrintMembers(StringBuilder builder)
      {
         // The separator is written only when the base printed members.
         if (base.PrintMembers(builder)) { builder.Append(a.bi.rx()); }
         builder.Append(a.bi.uj());
         builder.Append(Subject);
         return true;
      }
   }


}
