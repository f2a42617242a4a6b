/*
 * Turns one legacy invoice into up to three frames: an AR invoice packet, plus links from that
 * invoice to its client contact and to its matter, each gated by its own include flag. The
 * invoice's numeric Id, turned into a string, is the key that all three frames share. The injected
 * allocations in Payments give the outstanding balance. All four dependencies are required
 * init-only properties, so they must be supplied when the agent is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
    public required Include_ArInvoice Include_ArInvoice
    {
        protected get;
        init;
    }

    public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact
    {
        protected get;
        init;
    }

    public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
    {
        protected get;
        init;
    }

    public required InvoicePaymenentAllocationsByInvoice Payments
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input,
                                                                       QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_ArInvoice, false))
        {
            // The outstanding balance is the invoice total less the summed totals of its
            // allocations; for example, a total of 500 with allocations of 200 and 100 gives 300.
            var Balance = Input.Total - Payments.ByIds[Input.Id]
                                                .Select(x => x.Total)
                                                .Sum();

            yield return new Frame<ArInvoicePacket>
            {
                Original =
                {
                    Status = Input.Status switch
                             {
                                 InvoiceStatus.Unposted => PacketStatus.Draft,
                                 InvoiceStatus.Posted => PacketStatus.Final,
                                 InvoiceStatus.Voided => PacketStatus.Deleted,
                                 _ => PacketStatus.Final
                             },
                    Id = Id,
                    ReferenceCode = $"{Input.DisplayNumber}",
                    Due =
                    {
                        At = Input.Date
                    },
                    Outstanding =
                    {
                        Override = Balance
                    },
                    Total =
                    {
                        Override = Input.Total
                    },
                }
            }.Create();
        }

        // The contact and matter links have the same shape, so they are listed as tuples and
        // emitted by one loop; each pairs the legacy foreign key, as a string, with the table it
        // points into.
        var AllRelated = new[]
                         {
                             (Enabled: FlagOptions.IsEnabled(Include_ArInvoiceRelatedContact, false),
                              RelatedId: $"{Input.ClientId}",
                              PolymorphicType: MigrationDbContextTables.ContactPacket),
                             (Enabled: FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter, false),
                              RelatedId: $"{Input.MatterId}",
                              PolymorphicType: MigrationDbContextTables.MatterPacket)
                         };

        foreach (var Related in AllRelated)
        {
            if (Related.Enabled)
            {
                // The link Id combines the invoice Id with the target table, so the contact link
                // and the matter link of one invoice get different Ids; these frames go through
                // CreateIfValid rather than Create.
                yield return new Frame<ArInvoiceRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id,
                                               Related.PolymorphicType),
                        ArInvoice =
                        {
                            Id = Id
                        },
                        RelatedTo = PolymorphicIds.From(Related.RelatedId,
                                                        Related.PolymorphicType)
                    }
                }.CreateIfValid();
            }
        }
    }
}
