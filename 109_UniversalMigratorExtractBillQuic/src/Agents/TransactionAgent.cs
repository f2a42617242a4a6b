/*
 * Turns each cached transaction into migration packets. For a transaction that is not a payment,
 * it yields an AR invoice, one note per distinct memo, a link from the invoice to its matter and
 * five custom field values. For every transaction, it yields a GL activity. Each group is yielded
 * only when its include flag is enabled. The items come straight from the injected
 * TransactionCache, and a second cache keyed by matter and invoice reference code supplies the
 * payments that set an invoice's outstanding balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class TransactionAgent :
	Agent<Transaction, Include_Any>
{
	/// <summary>
	/// Each include flag below gates one group of packets in ConvertItemAsync. All dependencies are
	/// required at construction and cannot be replaced afterwards.
	/// </summary>
	public required Include_ArInvoice Include_ArInvoice
	{
		protected get;
		init;
	}

	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
	{
		protected get;
		init;
	}

	public required Include_GlActivity Include_GlActivity
	{
		protected get;
		init;
	}

	public required Include_ArInvoiceCustomFieldValue Include_ArInvoiceCustomFieldValue
	{
		protected get;
		init;
	}

	public required TransactionCache Cache
	{
		protected get;
		init;
	}

	public required TransactionCache_ByMatterIdByInvoiceReferenceCode Transactions_ByMatterIdByInvoiceReferenceCode
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		Transaction Input,
		QueryExtractorInputContext InputContext
	)
	{
		// The same id is used for the invoice, its matter link and its GL activity, and it is the
		// base for note and custom field ids.
		string id = GetTransactionId(Input.Id);
		bool isInvoice = !Input.IsPayment();
		// This table is read only inside invoice-only branches, so notes and custom fields are
		// always parented to the AR invoice.
		string? noteParentTable =
			isInvoice ?
			MigrationDbContextTables.ArInvoicePacket :
			MigrationDbContextTables.GlActivityPacket;

		(string InvoiceMatterId, string InvoiceMatterTable) =
			PolymorphicIds.FirstValidOrBlank
			(
				(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket)
			);

		if
		(
			FlagOptions.IsEnabled(Include_ArInvoice)
			&& isInvoice
		)
		{
			// Sums PaymentAmount over all transactions sharing this matter and reference code. For
			// example, if 1000 is billed and payments of 300 and 200 exist, then Outstanding is
			// 1000 - 500 = 500.
			decimal relatedAmounts =
				Transactions_ByMatterIdByInvoiceReferenceCode
				.ByIds
				[(Input.MatterId, Input.InvoiceReferenceCode)]
				.Sum
				(
					x => x.PaymentAmount
				);

			decimal total = Input.BilledAmount;

			Frame<ArInvoicePacket> arInvoice = new Frame<ArInvoicePacket>()
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.InvoiceReferenceCode,
					Issued =
					{
						At = Input.TransactionDate.WithTimeZone
						(
							TargetTimeZone.Value
						)
					},
					// Divisions and branches don't exist in BQ' exported version.
					Outstanding =
					{
						Override = total - relatedAmounts
					},
					Total =
					{
						Override = total
					},
				}
			}
			.WithMeta(Input, TargetTimeZone)
			.Create();

			yield return arInvoice;

			// Memos are deduplicated and blank ones dropped before indexing, so identical Memo_1
			// and Memo_2 produce a single note and indexes stay consecutive.
			foreach
			(
				(int Index, string Add) in
				new string?[]
				{
					Input.Memo_1,
					Input.Memo_2
				}
				.Distinct()
				.WhereIsNotBlank()
				.ToList()
				.WithIndexes()
			)
			{
				// Prefixing the invoice id with the memo's index gives each note a distinct id
				// tied to its invoice.
				string noteId = Frame.PrefixId(id, Index);

				Frame<NotePacket> note = new Frame<NotePacket>()
				{
					Original =
					{
						Id = noteId,
						Description = TextMember.FromRtf(Add),
						Parent = PolymorphicIds.From
						(
							id,
							noteParentTable
						)
					}
				}
				.WithMeta(Input, TargetTimeZone)
				.Create();

				yield return note;
			}
		}

		if
		(
			FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter)
			&& isInvoice
		)
		{
			// CreateIfValid is used here because InvoiceMatterId can be blank when
			// FirstValidOrBlank finds no valid matter id.
			Frame<ArInvoiceRelatedEntityPacket> arInvoiceRelatedEntity =
				new Frame<ArInvoiceRelatedEntityPacket>()
				{
					Original =
					{
						Id = id,
						ArInvoice =
						{
							Id = id
						},
						RelatedTo = PolymorphicIds.From
						(
							InvoiceMatterId,
							InvoiceMatterTable
						)
					}
				}
				.WithMeta(Input, TargetTimeZone)
				.CreateIfValid();

			yield return arInvoiceRelatedEntity;
		}

		if
		(
			FlagOptions.IsEnabled(Include_ArInvoiceCustomFieldValue)
			&& isInvoice
		)
		{
			(CustomFieldDefinitionDefault Definition, string Value)[]
			customFields =
			[
				(CustomFieldDefinitionDefaults.Custom_Invoice_Other1, CustomFieldValuePacket.StringValue(Input.Custom_Invoice_Other1)),
				(CustomFieldDefinitionDefaults.Custom_Invoice_Other2, CustomFieldValuePacket.StringValue(Input.Custom_Invoice_Other2)),
				(CustomFieldDefinitionDefaults.Custom_Invoice_Other3, CustomFieldValuePacket.StringValue(Input.Custom_Invoice_Other3)),
				(CustomFieldDefinitionDefaults.Custom_Invoice_Other4, CustomFieldValuePacket.StringValue(Input.Custom_Invoice_Other4)),
				(CustomFieldDefinitionDefaults.Custom_Invoice_Other5, CustomFieldValuePacket.StringValue(Input.Custom_Invoice_Other5))
			];

			foreach
			(
				(CustomFieldDefinitionDefault definition, string value) in
				customFields
			)
			{
				string definitionId = GetCustomFieldDefinitionId
				(
					definition.Table,
					definition.Field
				);

				// Combining the definition id with the invoice id yields one value id per field
				// per invoice.
				Frame<CustomFieldValuePacket> customFieldValue =
					new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId
							(
								definitionId,
								id
							),
							Value = value,
							Parent = PolymorphicIds.From
							(
								id,
								noteParentTable
							),
							CustomFieldDefinition =
							{
								Id = definitionId
							}
						}
					}
					.WithMeta(Input, TargetTimeZone)
					.Create();

				yield return customFieldValue;
			}
		}

		if
		(
			FlagOptions.IsEnabled(Include_GlActivity)
		)
		{
			// Payments are negated so that invoices add and payments subtract. For example, a
			// payment of 250 is recorded as -250.
			decimal amount =
				isInvoice ?
				Input.BilledAmount :
				Input.PaymentAmount * -1;

			Frame<GlActivityPacket> glActivity =
				new Frame<GlActivityPacket>()
				{
					Original =
					{
						Id = id,
						ReferenceCode = Input.InvoiceReferenceCode,
						Date = Input.TransactionDate.WithTimeZone
						(
							TargetTimeZone.Value
						),
						Amount = amount,
						Parent = PolymorphicIds.From
						(
							InvoiceMatterId,
							InvoiceMatterTable
						)
					}
				}
				.WithMeta(Input, TargetTimeZone)
				.Create();

			yield return glActivity;
		}
	}

	protected override IAsyncEnumerable<Transaction> GetItemsAsync
	(
		CancellationToken Token
	)
	{
		// The cache itself is the async sequence, and the cancellation token is not passed on to
		// it.
		return Cache;
	}
}
