/*
 * Holds one legacy invoice row as an immutable record: its string Id, linked identifiers, issue
 * date, description, several decimal amounts and a VAT rate identifier. ListAsync gives
 * LegacyParser a SQL text and the private Parser, which reads every property from the row.
 * ToString and PrintMembers output all fields in declaration order, and GetDebuggerDisplayBuilder
 * shows the reference code with Amount as a postfix.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Legacy
{
   internal record Invoice : LegacyRecord<string>
   {
      public required string MatterId
      {
         get;
         init;
      }

      public required string BillRequestID
      {
         get;
         init;
      }

      public required string ReferenceCode
      {
         get;
         init;
      }

      public required DateTime DateIssued
      {
         get;
         init;
      }

      public required string Description
      {
         get;
         init;
      }

      public required decimal Costs
      {
         get;
         init;
      }

      public required decimal CostVAT
      {
         get;
         init;
      }

      public required decimal Distributions
      {
         get;
         init;
      }

      public required decimal DistributionsVAT
      {
         get;
         init;
      }

      public required string RateId_VAT
      {
         get;
         init;
      }

      public required decimal Amount
      {
         get;
         init;
      }

      public required decimal XRateDisbs
      {
         get;
         init;
      }

      public required decimal ORateDisbs
      {
         get;
         init;
      }

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      {
         // Amount is added as a postfix expression, with the value from a.bi.xl() as its second
         // argument.
         return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode).Postfix.AddExpression(Amount, a.bi.xl());
      }

      private static Invoice Parser(DataReaderParserContext context)
      {
         // Strings are read with TryParseString, the issue date with TryParseDateTime and every
         // money field with TryParseDecimal. No total is computed, so Amount is the value read
         // from the row and is not derived from the cost and VAT fields.
         return new Invoice
         {
            Id = context.TryParseString(a.bi.xm(), true),
            MatterId = context.TryParseString(a.bi.tm(), true),
            BillRequestID = context.TryParseString(a.bi.xn(), true),
            ReferenceCode = context.TryParseString(a.bi.xo(), true),
            DateIssued = context.TryParseDateTime(a.bi.xp()),
            Description = context.TryParseString(a.bi.xq(), true),
            Costs = context.TryParseDecimal(a.bi.xr()),
            CostVAT = context.TryParseDecimal(a.bi.xs()),
            Distributions = context.TryParseDecimal(a.bi.xt()),
            DistributionsVAT = context.TryParseDecimal(a.bi.xu()),
            RateId_VAT = context.TryParseString(a.bi.xv(), true),
            Amount = context.TryParseDecimal(a.bi.xw()),
            XRateDisbs = context.TryParseDecimal(a.bi.xx()),
            ORateDisbs = context.TryParseDecimal(a.bi.xy())
         };
      }

      public static IAsyncEnumerable<Invoice> ListAsync(
         string ConnectionString,
         DatabaseConnectionType ConnectionType,
         CancellationToken Token = default)
      {
         string sqlCommand = a.bi.xz();
         // The static Parser is used for each row, and the token is forwarded so LegacyParser
         // handles cancellation.
         return LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, Parser, sqlCommand, Token);
      }

      public override string ToString()
      {
         StringBuilder builder = new();
         builder.Append(a.bi.ya());
         builder.Append(a.bi.rw());
         // PrintMembers always returns true, so a space always comes before the closing brace.
         if (PrintMembers(builder)) { builder.Append(' '); }
         builder.Append('}');
         return builder.ToString();
      }

      protected override bool PrintMembers(StringBuilder builder)
      {
         // The base members come first, then this record's fields in the order they are declared.
         // Changing the order here changes the ToString output.
         if (base.PrintMembers(builder)) { builder.Append(a.bi.rx()); }
         builder.Append(a.bi.tw());
         builder.Append(MatterId);
         builder.Append(a.bi.yb());
         builder.Append(BillRequestID);
         builder.Append(a.bi.ul());
         builder.Append(ReferenceCode);
         builder.Append(a.bi.yc());
         // DateTime.ToString() and decimal.ToString() use the current culture, so 1234.5m can
         // print as 1234.5 or 1234,5 depending on the machine.
         builder.Append(DateIssued.ToString());
         builder.Append(a.bi.yd());
         builder.Append(Description);
         builder.Append(a.bi.ye());
         builder.Append(Costs.ToString());
         builder.Append(a.bi.yf());
         builder.Append(CostVAT.ToString());
         builder.Append(a.bi.yg());
         builder.Append(Distributions.ToString());
         builder.Append(a.bi.yh());
         builder.Append(DistributionsVAT.ToString());
         builder.Append(a.bi.yi());
         builder.Append(RateId_VAT);
         builder.Append(a.bi.yj());
         // Amount follows the VAT rate identifier and comes before the two rate-disbursement
         // values.
         builder.Append(Amount.ToString());
         builder.Append(a.bi.yk());
         builder.Append(XRateDisbs.ToString());
         builder.Append(a.bi.yl());
         builder.Append(ORateDisbs.ToString());
         return true;
      }
   }
}
