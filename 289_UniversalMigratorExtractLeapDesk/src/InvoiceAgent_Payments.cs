/*
 * Pulls invoices from the default API client, first the unpaid list and then paid invoices inside
 * a configured date range, and turns each into packets. For each invoice, ConvertItemAsync yields
 * an invoice frame and a frame linking it to its matter, each only when its include switch is
 * enabled. Both frames carry the same invoice id, derived from the invoice GUID.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Utility;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Invoices;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

abstract class InvoiceAgent_Payments
	: Agent<InvoiceJson, Include_Any>
{
	/// <summary>
	/// These switches must be set at construction: the first two decide which frames
	/// ConvertItemAsync yields, and the date-range switch bounds only the paid query.
	/// </summary>
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
	public required Include_ArInvoice_DateRange Include_ArInvoice_DateRange { protected get; init; }

	protected override async IAsyncEnumerable< object
		> ConvertItemAsync(
			InvoiceJson Input,
			QueryExtractorInputContext InputContext
		)
	{
		// Both ids are computed once so that the two frames refer to the same invoice.
		var
			invoiceId =
				GetInvoiceId( Input.InvoiceGUID );
		
		var
			matterId =
				GetMatterId( Input.MatterGUID );
		
		// A missing transaction number is stored as the literal text "(null)".
		if( Include_ArInvoice.IsEnabled()
		)
		yield return
			new Frame<ArInvoicePacket>()
			{
				Original =
				{
					Id =
						invoiceId ,
					ReferenceCode =
						Input.TransactionNumber
						?? "(null)" ,
					Due =
					{
						At =
							Input.DueDate
							.Parse()
							.AsDateTimeOffset()
							.TryGetValue()
					} ,
					Issued =
					{
						At =
							Input.TransactionDate
					} ,
					Outstanding =
					{
						Override =
							Input.InvoiceBalanceDue
					} ,
					Total =
					{
						Override =
							Input.InvoiceTotal
					}
				} ,
				Source =
				{
					Content =
						Serialize( Input )
				}
			}
			.Create();
		
		// The link reuses the invoice id as its own id, so each invoice gets one link, pointing at
		// the matter table.
		if( Include_ArInvoiceRelatedMatter.IsEnabled()
		)
		yield return
			new Frame<ArInvoiceRelatedEntityPacket>()
			{
				Original =
				{
					Id =
						invoiceId ,
					ArInvoice =
					{
						Id =
							invoiceId
					} ,
					RelatedTo =
						PolymorphicIds.From(
							matterId ,
							MigrationDbContextTables.MatterPacket
						)
				}
			}
			.Create();
	}

	protected override async
		IAsyncEnumerable< InvoiceJson
		>
		GetItemsAsync
		(
			[System.Runtime.CompilerServices.EnumeratorCancellation]
				CancellationToken
				Token
		)
	{
		var
			client =
				ApiClients.DefaultClient;

		// With no default client, nothing is yielded and the agent extracts no invoices.
		if( client
			is not null
		)
		{
			// Unpaid invoices come from one awaited call, and a null result yields nothing.
			foreach( var item in
					(
						await
							client
							.Invoice
							.ListUnpaidAsync( Token )
							.DefaultAwait()
					)
					.EmptyIfNull()
				)

				yield return
					item;

			// Paid invoices are then streamed from a copy of the query that carries the computed
			// date range and the web-request concurrency limit. The unpaid list above is not
			// filtered by that range.
			await
				foreach( var item in
						(
							client
							.Invoice
							.QueryPaid()
							with
							{
								Range =
									Include_ArInvoice_DateRange
									.DateRange_Computed()
								,
								Threads =
									AgentConcurrency
									.WebRequests
							}
						)
						.AsItems( Token )
						.DefaultAwait()
				)

				yield return
					item;
		}
	}
}
