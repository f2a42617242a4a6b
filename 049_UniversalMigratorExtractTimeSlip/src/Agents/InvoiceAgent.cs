/*
 * Turns legacy invoice rows into invoice frames and invoice-to-matter relation frames.
 * GetItemsAsync reads the invoice-table source to the end before the bill-image source. It
 * flattens each pair of optional frames and skips any frame whose runtime type and Id were already
 * yielded, so an invoice found in both sources keeps its invoice-table frames. The two include
 * switches decide, row by row, which frame kinds are built. InvoiceByArTrans derives the same pair
 * of frames from AR transactions grouped by invoice Id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

class InvoiceAgent : Agent<Frame, Include_Any>
{
	/// <summary>
	/// Checked once per legacy row; when it is off, the invoice slot of each yielded pair is null.
	/// </summary>
	required public Include_ArInvoice Include_ArInvoice { protected get; init; }
	/// <summary>
	/// Checked once per legacy row; when it is off, the relation slot of each yielded pair is null.
	/// </summary>
	required public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

	/// <summary>
	/// Each frame passes through unchanged, giving exactly one output per input.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
	{
		// Read once, so every date from both sources is converted with the same zone.
		var TargetTimeZone = this.TargetTimeZone.Value;

		// The key includes the type because an invoice frame and its relation frame share the same
		// Id, so keying by Id alone would drop the relation.
		var Seen = new HashSet<(Type, string)>();

		// The order sets precedence: the first source's frames are seen first and win
		// deduplication.
		var Frames = new[] {
			InvoiceByInvoiceJobsAsync(TargetTimeZone, Token),
			InvoiceByBillImageJobsAsync(TargetTimeZone, Token),
		};
		// The sources are enumerated one after another, not concurrently.
		foreach (var Part in Frames)
		await foreach (var (ArInvoice, ArInvoiceRelatedEntity) in Part.DefaultAwait())
		foreach (var Item in new Frame?[] { ArInvoice, ArInvoiceRelatedEntity }.WhereIsNotNull())
		{
			if (!Seen.Add((Item.GetType(), Item.Id)))
				continue;

			yield return Item;
		}
	}


	async IAsyncEnumerable<(Frame<ArInvoicePacket>?, Frame<ArInvoiceRelatedEntityPacket>?)> InvoiceByBillImageJobsAsync(TimeZoneInfo ClientTimeZone, CancellationToken Token)
	{
		await foreach (var zDbItem in LegacyDb.ListAsync<InvoiceByBillImage>(Token).DefaultAwait())
		{
			// The Id comes from the matter and the raw number, so the same invoice read from
			// either source gets the same Id, which is what deduplication relies on.
			var __InvoiceId = InvoiceExtractor.InvoiceId(zDbItem.MatterId, zDbItem.RawInvoiceNumber);

			Frame<ArInvoicePacket>? ArInvoice = null;
			Frame<ArInvoiceRelatedEntityPacket>? ArInvoiceRelatedEntity = null;
			if (Include_ArInvoice.IsEnabled(false))
			{
				var _InvoiceNumber = InvoiceNumber.Create(zDbItem.RawInvoiceNumber);
				// The single bill-image date fills both Due and Created, and Outstanding comes
				// from the row's outstanding amount.
				ArInvoice = new Frame<ArInvoicePacket>
				{
					Original =
					{
						Id = __InvoiceId,
						DisplayOrder = _InvoiceNumber.Number,
						ReferenceCode = _InvoiceNumber.DisplayNumber,
						Due = { At = zDbItem.Date.WithTimeZone(ClientTimeZone) },
						Outstanding = { Override = zDbItem.Outstanding },
						Total = { Override = zDbItem.Total },
						Created = { At = zDbItem.Date.WithTimeZone(ClientTimeZone) },
					},
				}.Create();
			}

			if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
			{
				var _RelatedTo_Id = $"{zDbItem.MatterId}";
				var _RelatedTo_Type = MigrationDbContextTables.MatterPacket;
				ArInvoiceRelatedEntity = new Frame<ArInvoiceRelatedEntityPacket>
				{
					Original =
					{
						Id = __InvoiceId,
						ArInvoice = { Id = __InvoiceId },
						RelatedTo = PolymorphicIds.From(_RelatedTo_Id, _RelatedTo_Type),
					},
				}.Create();
			}

			// Either slot, or both, can be null; GetItemsAsync filters out the nulls.
			yield return (ArInvoice, ArInvoiceRelatedEntity);
		}
	}

	async IAsyncEnumerable<(Frame<ArInvoicePacket>?, Frame<ArInvoiceRelatedEntityPacket>?)> InvoiceByInvoiceJobsAsync(TimeZoneInfo ClientTimeZone, CancellationToken Token)
	{
		await foreach (var zDbItem in LegacyDb.ListAsync<InvoiceByInvoice>(Token).DefaultAwait())
		{
			var __InvoiceId = InvoiceExtractor.InvoiceId(zDbItem.MatterId, zDbItem.RawInvoiceNumber);

			Frame<ArInvoicePacket>? ArInvoice = null;
			Frame<ArInvoiceRelatedEntityPacket>? ArInvoiceRelatedEntity = null;
			if (Include_ArInvoice.IsEnabled(false))
			{
				var _InvoiceNumber = InvoiceNumber.Create(zDbItem.RawInvoiceNumber);
				// DateEntered fills both Due and Created here, and Outstanding comes from the
				// row's Balance.
				ArInvoice = new Frame<ArInvoicePacket>
				{
					Original =
					{
						Id = __InvoiceId,
						DisplayOrder = _InvoiceNumber.Number,
						ReferenceCode = _InvoiceNumber.DisplayNumber,
						Due = { At = zDbItem.DateEntered.WithTimeZone(ClientTimeZone) },
						Outstanding = { Override = zDbItem.Balance },
						Total = { Override = zDbItem.Total },
						Created = { At = zDbItem.DateEntered.WithTimeZone(ClientTimeZone) },
					},
				}.Create();
			}

			if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
			{
				var _RelatedTo_Id = $"{zDbItem.MatterId}";
				var _RelatedTo_Type = MigrationDbContextTables.MatterPacket;
				ArInvoiceRelatedEntity = new Frame<ArInvoiceRelatedEntityPacket>
				{
					Original =
					{
						Id = __InvoiceId,
						ArInvoice = { Id = __InvoiceId },
						RelatedTo = PolymorphicIds.From(_RelatedTo_Id, _RelatedTo_Type),
					},
				}.Create();
			}

			yield return (ArInvoice, ArInvoiceRelatedEntity);
		}
	}

	/// <summary>
	/// Builds frames for every group with no include checks, always yielding an invoice frame
	/// followed by its relation frame.
	/// </summary>
	async IAsyncEnumerable<Frame> InvoiceByArTrans(TimeZoneInfo ClientTimeZone, CancellationToken Token)
	{
		// Rows without an invoice number are dropped, and all remaining rows are loaded into
		// memory so they can be grouped.
		var ArTransItems = await LegacyDb.ListAsync<ArTransaction>(Token)
			.Where(x => x.RawInvoiceNumber != default)
			.ToListAsync(Token)
			.DefaultAwait();

		foreach (var InvoiceItems in ArTransItems.ToLookup(x => InvoiceExtractor.InvoiceId(x.MatterId, x.RawInvoiceNumber)))
		{
			// Every item in a group shares the Id, so the matter and invoice number are taken from
			// the first item.
			var _FirstItem = InvoiceItems.First();

			var __InvoiceId = InvoiceItems.Key;
			var __Relation_RelatedTo_Type = MigrationDbContextTables.MatterPacket;
			var __Relation_RelatedTo_Id = $"{_FirstItem.MatterId}";
			var _InvoiceNumber = InvoiceNumber.Create(_FirstItem.RawInvoiceNumber);

			var _TotalAmount = default(decimal);
			var _Date = DateTime.MinValue;
			// The earliest Invoice-type transaction gives the total and date. Without one, the
			// fallback sums only Refund and ReversedPayment values, and the date becomes
			// DateTime.Now if none of those exist either.
			if (InvoiceItems.Where(x => x.Type == ArTransactionType.Invoice)
				.OrderBy(x => x.Date)
				.FirstOrDefault() is { } _Transaction)
			{
				_TotalAmount = _Transaction.Value;
				_Date = _Transaction.Date;
			}
			else
			{
				var _Transactions = InvoiceItems
					.Where(x => x.Type is ArTransactionType.Invoice or ArTransactionType.Refund or ArTransactionType.ReversedPayment)
					.OrderBy(x => x.Date)
					.ToLinkedList();
				_TotalAmount = +_Transactions.Sum(x => x.Value);
				_Date = _Transactions.FirstOrDefault()?.Date ?? DateTime.Now;
			}

			// Negating the sum turns values such as -30 and -20 into 50 paid.
			var _PaymentsReceived = -InvoiceItems
				.Where(x => x.Type is ArTransactionType.Payment or ArTransactionType.ReversedRefund or ArTransactionType.RetainerTransfer or ArTransactionType.Discount)
				.ToLinkedList()
				.Sum(x => x.Value);

			// The result is clamped into 0..total: a total of 100 with 120 paid gives 0.
			// Math.Clamp throws ArgumentException when the total is negative.
			var _RemainingBalance = _TotalAmount - _PaymentsReceived;

			// A credit memo/invoice can cause the value to momentarily be negative
			// during import. It can cause a negative balance if it's real, so clamp it to zero.
			_RemainingBalance = Math.Clamp(_TotalAmount - _PaymentsReceived, 0, _TotalAmount);

			{
				// Only the date part is kept, so Due and Created fall at midnight in the client
				// zone.
				yield return new Frame<ArInvoicePacket>
				{
					Original =
					{
						Id = __InvoiceId,
						DisplayOrder = _InvoiceNumber.Number,
						ReferenceCode = _InvoiceNumber.DisplayNumber,
						Due = { At = _Date.Date.WithTimeZone(ClientTimeZone) },
						Outstanding = { Override = _RemainingBalance },
						Total = { Override = _TotalAmount },
						Created = { At = _Date.Date.WithTimeZone(ClientTimeZone) },
					},
				}.Create();
			}
			{
				// This relation links the invoice to the matter of the group's first transaction.
				yield return new Frame<ArInvoiceRelatedEntityPacket>
				{
					Original =
					{
						Id = __InvoiceId,
						ArInvoice = { Id = __InvoiceId },
						RelatedTo = PolymorphicIds.From(__Relation_RelatedTo_Id, __Relation_RelatedTo_Type),
					},
				}.Create();
			}
		}
	}
}
