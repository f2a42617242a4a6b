/*
 * Holds one legacy entity row as an immutable record with only a string Id and an enabled flag.
 * ListAsync passes a SQL text and the private Parser to LegacyParser, and each row becomes an
 * Entity. ToString and PrintMembers produce record-style text, base members first.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy
{
   internal record Entity : LegacyRecord<string>
   {
      public required bool Enabled
      {
         get;
         init;
      }

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      {
         return base.GetDebuggerDisplayBuilder(Builder).Status.IsEnabled(Enabled);
      }

      private static Entity Parser(DataReaderParserContext context)
      {
         // Enabled is the negation of the parsed flag, so a stored false means the entity counts
         // as enabled.
         return new Entity
         {
            Id = context.TryParseString(a.bi.uu(), true),
            Enabled = !context.TryParseBool(a.bi.ug())
         };
      }

      public static IAsyncEnumerable<Entity> ListAsync(
         string ConnectionString,
         DatabaseConnectionType ConnectionType,
         CancellationToken Token = default)
      {
         string sqlCommand = a.bi.xa();
         // The token is passed straight through, so LegacyParser handles cancellation.
         return LegacyParser.ListAsync<Entity>(ConnectionString, ConnectionType, Parser, sqlCommand, Token);
      }

      public override string ToString()
      {
         StringBuilder builder = new();
         builder.Append(a.bi.xb());
         builder.Append(a.bi.rw());
         // PrintMembers always returns true, so a space always precedes the closing brace.
         if (PrintMembers(builder)) { builder.Append(' '); }
         builder.Append('}');
         return builder.ToString();
      }

      protected override bool PrintMembers(StringBuilder builder)
      {
         // The separator is written only when the base printed members of its own.
         if (base.PrintMembers(builder)) { builder.Append(a.bi.rx()); }
         builder.Append(a.bi.xc());
         builder.Append(Enabled.ToString());
         return true;
      }
   }
}
