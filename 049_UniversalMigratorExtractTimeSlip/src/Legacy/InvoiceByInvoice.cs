/*
 * Reads legacy invoice data from a database into immutable records and decodes packed invoice
 * values. Each record type pairs a private Parser, which maps the named columns of one result row
 * to properties, with a static ListAsync that passes fixed SQL and that parser to
 * LegacyParser.ListAsync, which returns the records as an async sequence. InvoiceByInvoice holds
 * per-invoice amounts and derives total and paid figures. InvoiceImage adds billing details and
 * stored page bytes. InvoiceNumber splits a raw number into a type and a sequence number, and
 * InvoiceStatuses maps numeric status codes to InvoiceStatus.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Legacy
   {
   /// <summary>
   /// One row of sortedinvoices, keyed by the sortedinvoices id and holding the invoice's charge,
   /// tax and balance amounts.
   /// </summary>
   internal record InvoiceByInvoice: LegacyRecord<Int64>
      {
      public required Int64 RawInvoiceNumber { get; init; }
      public required Int64 MatterId { get; init; }
      public required String? MatterNumber { get; init; }
      public required String? Description { get; init; }
      public required DateTime DateEntered { get; init; }
      public required Decimal ChargeFees { get; init; }
      public required Decimal ChargeCosts { get; init; }
      public required Decimal ChargeInterest { get; init; }
      public required Decimal TaxFees { get; init; }
      public required Decimal TaxCosts { get; init; }
      public required Decimal Balance { get; init; }

      /// <summary>
      /// Sums the five charge and tax components; fees 100, costs 20, interest 0, tax on fees 10
      /// and tax on costs 2 give 132.
      /// </summary>
      public Decimal Total
          => ChargeFees + ChargeCosts + ChargeInterest + TaxFees + TaxCosts;
      /// <summary>
      /// Whatever is not left in Balance counts as paid: with Total 132 and Balance 32, Paid is
      /// 100.
      /// </summary>
      public Decimal Paid
          => Total - Balance;

      /// <summary>
      /// Shows the description as data and the balance as a postfix in the debugger view.
      /// </summary>
      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Description)
                .Postfix.Add($"Balance:{Balance}");

      /// <summary>
      /// Column names here must match the columns selected in ListAsync; invoicedescription is the
      /// alias the query gives matterdescription, and an empty listitemnumber is discarded rather
      /// than kept.
      /// </summary>
      private static InvoiceByInvoice Parser(DataReaderParserContext Context)
        => new InvoiceByInvoice
         {
         Id = Context.TryParseRecordId("sortedinvoices.id"),
         RawInvoiceNumber = Context.TryParseLong("invoicenumber"),
         MatterId = Context.TryParseRecordId("listitemreference"),
         MatterNumber = Context.TryParseString("listitemnumber", DiscardEmpty: true),
         Description = Context.TsDescription("invoicedescription"),
         DateEntered = Context.TryParseDate("dateentered"),
         ChargeFees = Context.TryParseDecimal("chargefees"),
         ChargeCosts = Context.TryParseDecimal("chargecosts"),
         ChargeInterest = Context.TryParseDecimal("chargeinterest"),
         TaxFees = Context.TryParseDecimal("taxfees"),
         TaxCosts = Context.TryParseDecimal("taxcosts"),
         Balance = Context.TryParseDecimal("balance")
         };

      public static IAsyncEnumerable<InvoiceByInvoice> ListAsync(String? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
         {
         // Rows come back in sortedinvoices id order. The #where marker is passed through
         // unchanged to LegacyParser.ListAsync.
         const String SafeSql = @"SELECT sortedinvoices.id, 
                                        sortedinvoices.listid,
                                        sortedinvoices.invoicenumber, 
                                        sortedinvoices.listitemreference,
                                        sortedinvoices.listitemnumber,
                                        matterdescription as invoicedescription, 
                                        dateentered, 
                                        chargefees,
                                        chargecosts,
                                        chargeinterest,
                                        taxfees,
                                        taxcosts,
                                        totalamount,
                                        balance,
                                        duedate
                                 FROM sortedinvoices
                                  #where
                                ORDER BY sortedinvoices.id";
         return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SafeSql, Token: Token);
         }
      }

   internal static class InvoiceExtractor
      {
      /// <summary>
      /// Builds a composite key from the matter id and the raw invoice number; MatterId 12 with
      /// number 345 gives Frame.AggregateId("12", "345"). A null number gives an empty string.
      /// </summary>
      public static String InvoiceId(Int64 MatterId, Int64? RawInvoiceNumber)
         => RawInvoiceNumber is not null ? Frame.AggregateId($"{MatterId}", $"{RawInvoiceNumber}") : "";
      }

   internal record InvoiceNumber: DisplayRecord
      {
      public required InvoiceNumberType Type { get; init; }
      public required Int64 Number { get; init; }
      /// <summary>
      /// Bits 28 to 31 of the raw value hold the type and the low 28 bits the number, so 0x3000002A
      /// gives type 3 and number 42. Bits above 31 are dropped by both masks.
      /// </summary>
      public static InvoiceNumber Create(Int64 RawInvoiceNumber)
         => new InvoiceNumber
            {
            Number = RawInvoiceNumber & InvoiceNumberMask,
            Type = (InvoiceNumberType)((RawInvoiceNumber & InvoiceTypeMask) >> InvoiceTypeShift)
            };

      /// <summary>
      /// Joins the type and the number with a colon, giving the type name followed by ":42" for
      /// number 42.
      /// </summary>
      public String DisplayNumber
         => $"{Type}:{Number}";

      /// <summary>
      /// The mask and the shift must agree: shifting the masked top nibble right by 28 leaves a
      /// type value from 0 to 15.
      /// </summary>
      private static Int64 InvoiceTypeMask
         => 0xF0000000L;
      private static Int32 InvoiceTypeShift
         => 28;
      private static Int64 InvoiceNumberMask
         => 0x0FFFFFFFL;

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.Add(Number);
      }

   /// <summary>
   /// One invoice row joined with its list item, its billing record and its stored page image.
   /// </summary>
   internal record InvoiceImage: LegacyRecord<Int64>
      {
      public required Int64 ClientId { get; init; }
      public required Int64 InvoiceNumber { get; init; }
      public required DateTime BillDate { get; init; }
      public required Int64 PageNumber { get; init; }
      public required Int64? FinalizeId { get; init; }
      public required Int64? InvoiceId { get; init; }
      public required Decimal InvoiceAmount { get; init; }
      public required InvoiceStatus Status { get; init; }
      public required Decimal Amount_Due { get; init; }
      public required ImmutableArray<Byte> Bytes { get; init; }

      public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
         => base.GetDebuggerDisplayBuilder(Builder);

      /// <summary>
      /// FinalizeId and InvoiceId go through ZeroIsNull, so a stored 0 reaches the record as null.
      /// The array from ToArray is wrapped as it stands by AsImmutableArray, so nothing may change
      /// that array afterwards.
      /// </summary>
      private static InvoiceImage Parser(DataReaderParserContext Context)
         => new InvoiceImage
            {
            Id = Context.TryParseRecordId("sortedinvoices.id"),
            ClientId = Context.TryParseLong("listitemreference"),
            InvoiceNumber = Context.TryParseLong("invoicenumber"),
            Status = Context.TryParseInvoiceStatus("invoicestatus"),
            Amount_Due = Context.TryParseDecimal("balance"),
            BillDate = Context.TryParseDate("billednm.billdate"),
            FinalizeId = Context.TryParseLong("billednm.finalizenm").ZeroIsNull(),
            InvoiceAmount = Context.TryParseDecimal("billednm.invoiceamount"),
            InvoiceId = Context.TryParseLong("billednm.invoicenm").ZeroIsNull(),
            PageNumber = Context.TryParseLong("billednm.pagenumber"),
            Bytes = ImmutableCollectionsMarshal.AsImmutableArray(Context.TryParseBytes("invoicenm.combinedpages").ToArray())
            };

      public static IAsyncEnumerable<InvoiceImage> ListAsync(String? ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
         {
         // Inner joins keep only invoices that have a matching list item, billing row and page
         // image. The status comes from listitem.listitemstatus under the invoicestatus alias, the
         // description column is always an empty string, and the page bytes are cast to bytea.
         const String SafeSql = @"
SELECT sortedinvoices.id as id, 
       sortedinvoices.listid as listid, 
       sortedinvoices.listitemreference as listitemreference,
       sortedinvoices.invoicenumber as invoicenumber,
       '' as invoicedescription,
       dateentered,
       chargefees,
       chargecosts,
       chargeinterest,
       taxfees,
       taxcosts,
       totalamount,
       balance,
       duedate,
       listitem.listitemnumber,
       listitem.listitemstatus as invoicestatus,
       listitem.listitemname,
       billednm.finalizenm,
       billednm.invoicenm,
       billednm.pagenumber,
       billednm.invoicenumber as billednm_invoicenumber,
       billednm.invoiceamount,
       billednm.billdate,
       cast(invoicenm.combinedpages as bytea) as combinedpages
  FROM sortedinvoices
   JOIN listitem
     ON sortedinvoices.listitemreference = listitem.listitemkeyref
   JOIN billednm
     ON billednm.listitemkeyref = listitem.listitemkeyref
   JOIN invoicenm
     ON invoicenm.id = billednm.invoicenm";
         return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SafeSql, Token: Token);
         }
      }

   internal static class InvoiceStatuses
      {
      /// <summary>
      /// Reads the field as a long and maps it through Parse; the default field name matches the
      /// invoicestatus alias in InvoiceImage's query.
      /// </summary>
      public static InvoiceStatus TryParseInvoiceStatus(this DataReaderParserContext Context, String Field = "invoicestatus")
         => Parse(Context.TryParseLong(Field));

      /// <summary>
      /// Codes 0 to 5 map to the named statuses in order; any other code, such as 7 or -1, maps to
      /// Unknown.
      /// </summary>
      public static InvoiceStatus Parse(Int64 Value)
         => Value switch
         {
         0L => InvoiceStatus.Unavailable,
         1L => InvoiceStatus.NotAvailable,
         2L => InvoiceStatus.Proof,
         3L => InvoiceStatus.Unpaid,
         4L => InvoiceStatus.PartiallyPaid,
         5L => InvoiceStatus.PaidInFull,
         _ => InvoiceStatus.Unknown
         };
      }
   }
