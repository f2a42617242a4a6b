/*
 * Turns invoices from the default API client into invoice packets and invoice-to-matter link
 * packets. GetItemsAsync lists invoices for the configured date range and keeps those that pass
 * the date and id filters. ConvertItemAsync then fetches each invoice's details and skips any that
 * are reversed or reversals. ConvertItemsAsync builds the packets, taking the total from the
 * invoice's decoded TSHEET XML and subtracting payments computed from the detail JSON.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Xml;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.InvoiceDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents
{
	abstract class InvoiceAgent_Transactions : Agent<InvoiceJson, Include_Any>
	{
		public required Include_ArInvoice Include_ArInvoice { protected get; init; }
		public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
		public required Include_ArInvoice_DateRange Include_ArInvoice_DateRange { protected get; init; }
		public required Filter_Ids<InvoiceJson, string> Filter_Ids { protected get; init; }

		/// <summary>
		/// Yields nothing if there is no default client, if the detail lookup returns null, or if
		/// ReversedOrReversal is nonzero.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync (InvoiceJson Input, QueryExtractorInputContext InputContext)
		{
			if (ApiClients.DefaultClient is { } api &&
				await api.Invoice.GetAsync (Input.TransactionGuid) is { } InvoiceDetails&&
				InvoiceDetails.ReversedOrReversal == 0)
				await foreach (var Item in ConvertItemsAsync (Input, InvoiceDetails))
					yield return Item;

			yield break;
		}

		protected async IAsyncEnumerable<object> ConvertItemsAsync (InvoiceJson Input, InvoiceDetailJson ConvertedInput)
		{
			// Both packets reuse this id, so the link packet shares its id with the invoice it
			// refers to.
			var id = GetInvoiceId (Input.TransactionGuid);
			var relatedId = GetMatterId (ConvertedInput.MatterGUID);

			if (Include_ArInvoice.IsEnabled ())
			{
				yield return
					new_ArInvoicePacket ()
					.With (_ => _.Original.Id = id)
					.With (_ => _.Original.ReferenceCode = ConvertedInput.TransactionNumber ?? nameof (ConvertedInput.TransactionNumber))
					.With (_ => _.Original.Description = ConvertedInput.Memo ?? nameof (ConvertedInput.Memo))
					.With (_ => _.Original.Due.At = ConvertedInput.DateDue?.Parse ().AsDateTimeOffset ().TryGetValue ())
					.With (_ => _.Original.Issued.At = Input.Date?.Parse ().AsDateTimeOffset ().TryGetValue ())
					.With (_ => _.Original.Outstanding.Override = ComputeTotal (ConvertedInput) - ComputePayments (ConvertedInput))
					.With (_ => _.Original.Total.Override = ComputeTotal (ConvertedInput))
					.With (_ => _.Original.Created.At = ConvertedInput.CreatedDate)
					.With (_ => _.Source.Content = Serialize (new { Input, InvoiceXML = ConvertedInput?.InvoiceXMLItems_Decoded?.TryGetValue ("TSHEET") }))
					.Create ();
			}

			if (Include_ArInvoiceRelatedMatter.IsEnabled ())
			{
				yield return
					new_ArInvoiceRelatedEntityPacket ()
					.With (_ => _.Original.Id = id)
					.With (_ => _.Original.ArInvoice.Id = id)
					.With (_ => _.Original.RelatedTo = PolymorphicIds.From (relatedId, MigrationDbContextTables.MatterPacket))
					.Create ();
			}

			yield break;
		}

		decimal ComputePayments (InvoiceDetailJson input)
		{
			// Null collections count as zero. Adjustments are subtracted, so they reduce the
			// amount counted as paid.
			var CreditApplications = input.CreditApplications.EmptyIfNull ().Select (x => x.Amount).Sum ();
			var Receipts = input.Receipts.EmptyIfNull ().Select (x => x.Amount).Sum ();
			var Adjustments = input.Adjustments.EmptyIfNull ().Select (x => x.AmountIncTax).Sum ();
			var BalanceDue = input.Adjustments.EmptyIfNull ().Select (x => x.BalanceDue).Sum ();

			return
				CreditApplications +
				Receipts -
				Adjustments;
		}

		decimal ComputeTotal (InvoiceDetailJson input)
		{
			return ComputeTotal_New (input);
		}

		decimal ComputeTotal_Old (InvoiceDetailJson input)
		{
			var Amount =
				decimal.Zero +
				input.CostRecoveries.EmptyIfNull ().Select (x => x.AmountIncTax).Sum () +
				input.Fees.EmptyIfNull ().Select (x => x.AmountIncTax).Sum () +
				input.OfficePaymentItems.EmptyIfNull ().Select (x => x.AmountIncTax).Sum ();

			return Amount;
		}

		/// <summary>
		/// Nodes whose text does not parse as a decimal add nothing instead of failing the sum.
		/// </summary>
		static decimal SumNodes (IEnumerable<XmlNode> Input)
		{
			var Current_NewAmount = (decimal)0;

			foreach (var Item in Input)
				if (Item.InnerText.Parse ().AsDecimal ().TryGetValue () is { } NewAmount)
					Current_NewAmount += NewAmount;

			return Current_NewAmount;
		}

		/// <summary>
		/// Derives the total from the TSHEET XML rather than from the JSON line items. Keys match
		/// case-insensitively, and any item whose XML fails to load is dropped without notice.
		/// </summary>
		decimal ComputeTotal_New (InvoiceDetailJson input)
		{
			var Current_NewAmount = (decimal)0;

			var list =
				new Dictionary<string, XmlDocument> (StringComparer.InvariantCultureIgnoreCase);

			foreach (var (key, value) in input.InvoiceXMLItems_Decoded.EmptyIfNull ())
				try {
					var doc = new XmlDocument ();
					doc.LoadXml (value);
					list[key] = doc;
				}
				catch (Exception e) {
					e.Ignore ();
				}

			// An invoice with no loadable TSHEET document totals 0.
			if (list.TryGetValue ("TSHEET") is { } Document)
			{
				foreach (var XmlNode in Document.SelectXmlNodes ("//TSHEETS/TS"))
				{
					var ActualItems = XmlNode.SelectXmlNodes ("ACTUALITEMS/ACTUALITEM");
					var BillCharges = XmlNode.SelectXmlNodes ("BILLCH");
					var BillExps = XmlNode.SelectXmlNodes ("BILLEXP");

					var NewAmount = (decimal)0;

					// For each TS, actual items take precedence. For example, ACTUALITEMs of 200
					// and 300 give 500 whatever BILLCH says. With no actual items, BILLCH 400 plus
					// BILLEXP 50 gives 450.
					if (ActualItems.Any ())
						NewAmount = SumNodes (ActualItems);
					else {
						var BillCharges_NewAmount = SumNodes (BillCharges);
						var BillExps_NewAmount = SumNodes (BillExps);

						NewAmount = BillCharges_NewAmount + BillExps_NewAmount;
					}

					Current_NewAmount += NewAmount;
				}
			}

			return Current_NewAmount;
		}

		/// <summary>
		/// The API is queried by range, but each row's Date is still checked against From and Till
		/// inclusively before the id filter is applied.
		/// </summary>
		protected override async IAsyncEnumerable<InvoiceJson> GetItemsAsync (CancellationToken Token)
		{
			if (ApiClients.DefaultClient is { } api)
			{
				var dateRange = Include_ArInvoice_DateRange.DateRange_Computed ();
				var From = dateRange.From;
				var Till = dateRange.Till;

				var Response = await api.Transaction.ListInvoicesAsync (From, Till, Token);

				// A null response, office or invoice list yields no items.
				foreach (var Item in Response?.Office?.Invoices.EmptyIfNull ().ToList () ?? [])
					if (Item.Date.Parse ().AsDateTimeOffset ().GetValue () is var Date &&
						Date >= From &&
						Date <= Till &&
						Filter_Ids.Includes (Item.TransactionGuid))
						yield return Item;
			}

			yield break;
		}
	}
}
