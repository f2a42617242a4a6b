/*
 * Turns each invoice from the injected query into an ArInvoicePacket, plus up to two
 * ArInvoiceRelatedEntityPacket links, one to the client contact and one to the project matter. The
 * invoice packet and each link have their own include switch. The outstanding amount comes from
 * the invoice total minus payment allocations looked up by invoice id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Templates;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Common.Bill4Time;
using static System.StringExtensions;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
	/// <summary>
	/// Payment allocations keyed by invoice id, read when computing the outstanding amount.
	/// </summary>
	public required InvoicePaymentAllocationsByInvoice Allocations { protected get; init; }
	public required InvoiceApiQuery Cache { protected get; init; }

	/// <summary>
	/// Frames come out in a fixed order: invoice, then contact link, then matter link. Outstanding
	/// is the invoice amount minus the summed AmountApplied; DefaultIfEmpty makes an invoice with
	/// no allocations sum to 0. For example, 500 with allocations of 200 and 100 gives 200.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
	{
		var key = $"{Input.Id}";

		// -- relationships
			if(Include_ArInvoice.IsEnabled())
				yield return new Frame<ArInvoicePacket>
				{
					Original = 
					{ 
						// -- identity 
							Id = key,
							ReferenceCode = Input.CustomId.Coalesce(),
							Description = Input.Description.Coalesce(),
							Due = { At = Input.InvoiceDate },
							Outstanding =
							{
								Override =
									Input.InvoiceAmount
									-
									this.Allocations.ByIds[Input.Id].Select(x => x.AmountApplied).DefaultIfEmpty().Sum()
							},
							Total =
							{
								Override = Input.InvoiceAmount
							},
							
						// -- system
							Created = { At = Input.CreatedDate },
					},
					Source = { Content = Serialize(Input) },
				}.Create();
			
			// Each link's Id combines the invoice key with the target table name, so the contact
			// and matter links for one invoice get different ids. The client id is mapped through
			// ClientContactId, while the project id is used as plain text.
			foreach
			(
				var (Include, ForeignId, Table) in
				new (bool Include, string ForeignId, string Table)[]
					{
					(
						this.Include_ArInvoiceRelatedContact.IsEnabled(),
						ClientContactId(Input.ClientId),
						MigrationDbContextTables.ContactPacket
					),
					(
						this.Include_ArInvoiceRelatedMatter.IsEnabled(),
						$"{Input.ProjectId}",
						MigrationDbContextTables.MatterPacket
					),
					}
			)
			if(Include)
			yield return new Frame<ArInvoiceRelatedEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(key, Table),
					
					ArInvoice = { Id = key },
					RelatedTo = PolymorphicIds.From(ForeignId, Table),
				}
			}.CreateIfValid();
	}

	/// <summary>
	/// Items come straight from the injected query; the token is not passed on.
	/// </summary>
	protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
