/*
 * Converts each legacy invoice into an accounts-receivable invoice packet plus up to two
 * related-entity packets, which link it to its contact and to its matter. Each output has its own
 * include switch, so the links are still emitted when the invoice packet is switched off. Outputs
 * stream in a fixed order: invoice, contact link, then matter link.
 */
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;
using static System.DateOnlyExtensions;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

class InvoiceAgent : Agent<Invoice, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }

	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

	public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
    {
        // This one id serves as the invoice packet id, as each link's invoice reference and as
        // part of each link id.
        string CurrentArInvoiceId = Input.Id;

        if (Include_ArInvoice.IsEnabled())
        {
            Frame<ArInvoicePacket> ArInvoice = new()
            {
                Original =
                {
                    Id = CurrentArInvoiceId,
                    Due = { At = Input.DueDate.ToDateTime() },
                    Outstanding = { Override = Input.Outstanding },
                    Total = { Override = Input.Total },
                    Created = { At = Input.Created_At },
                },
            };

            yield return ArInvoice.Create();
		}

		// A small table drives both links through one code path. Each tuple pairs a switch, a
		// source id that may be null, and the packet table that id refers to.
		foreach (var Related in new (bool IsEnabled, string? Identifier, string Reference)[] { 
			(Include_ArInvoiceRelatedContact.IsEnabled(), Input.ContactId, MigrationDbContextTables.ContactPacket),
			(Include_ArInvoiceRelatedMatter.IsEnabled(), Input.MatterId, MigrationDbContextTables.MatterPacket),
		})
		{
			if(Related.IsEnabled)
			{
				Frame<ArInvoiceRelatedEntityPacket> ArInvoiceRelatedEntity = new()
				{
					Original =
					{
						Id = Frame.AggregateId(CurrentArInvoiceId, Related.Reference),
						ArInvoice = { Id = CurrentArInvoiceId },
                        RelatedTo = PolymorphicIds.From(Related.Identifier, Related.Reference),
					},
				};

				// Unlike the invoice packet, this uses CreateIfValid, since the target identifier
				// here is nullable.
				yield return ArInvoiceRelatedEntity.CreateIfValid();
			}
        }
    }
}
