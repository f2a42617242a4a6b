/*
 * Holds one legacy department row as an immutable record with a string Id, a subject and an
 * enabled flag. ListAsync gives LegacyParser a SQL text and the private Parser, and each returned
 * row becomes a Department. ToString and PrintMembers build record-style text, and
 * GetDebuggerDisplayBuilder adds the subject and status to the debugger view.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy
{
   internal record Department : LegacyRecord<string>
   {
      public required string Subject
      {
         get;
         init;
      }

      public required bool Enabled
      {
         get;
         init;
      }

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      {
         return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsEnabled(Enabled);
      }

      private static Department Parser(DataReaderParserContext context)
      {
         // The flag is inverted on read, so a stored true gives Enabled false and a stored false
         // gives Enabled true.
         return new Department
         {
            Id = context.TryParseString(a.bi.wv(), true),
            Subject = context.TryParseString(a.bi.ww(), true),
            Enabled = !context.TryParseBool(a.bi.ug())
         };
      }

      public static IAsyncEnumerable<Department> ListAsync(
         string ConnectionString,
         DatabaseConnectionType ConnectionType,
         CancellationToken Token = default)
      {
         string sqlCommand = a.bi.wx();
         return LegacyParser.ListAsync<Department>(ConnectionString, ConnectionType, Parser, sqlCommand, Token);
      }

      public override string ToString()
      {
         StringBuilder builder = new();
         builder.Append(a.bi.wy());
         builder.Append(a.bi.rw());
         // PrintMembers here always returns true, so a space always comes before the closing
         // brace.
         if (PrintMembers(builder)) { builder.Append(' '); }
         builder.Append('}');
         return builder.ToString();
      }

      protected override bool PrintMembers(StringBuilder builder)
      {
         // Base members come first, and the separator is added only when the base reports that it
         // wrote something.
         if (base.PrintMembers(builder)) { builder.Append(a.bi.rx()); }
         builder.Append(a.bi.uj());
         builder.Append(Subject);
         builder.Append(a.bi.wz());
         builder.Append(Enabled.ToString());
         return true;
      }

   }
}
