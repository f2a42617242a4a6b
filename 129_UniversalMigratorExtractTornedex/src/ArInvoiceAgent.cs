/*
 * Turns one invoice record into an invoice packet followed by up to four related-entity packets
 * that link it to its billing recipient, client, responsible party and matter. Each output has its
 * own include switch, and the contact switch covers all three contact links at once. Missing
 * required data raises InvalidDataException while the sequence is being enumerated, so packets
 * already yielded stay yielded. For example, with contacts enabled and no BillingRecipient_Id, the
 * invoice packet is produced and then enumeration fails.
 */
#pragma warning disable CA1019, CA1707, CA2234
namespace UniversalMigrator.Extract.Tornedex.Agents
{
	using System.Collections.Generic;
	using System.IO;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Common.Tornedex;
	using UniversalMigrator.Connectivity.Tornedex;
	using UniversalMigrator.Extract.DynamicsBase;
	using UniversalMigrator.Storage;
	using ArInvoicePacket = UniversalMigrator.Storage.ArInvoicePacket;
	using ArInvoiceRelatedEntityPacket = UniversalMigrator.Storage.ArInvoiceRelatedEntityPacket;

	internal class ArInvoiceAgent : QueryAgent<ArInvoiceJson, Include_Any>
	{
		public required Include_ArInvoice Include_ArInvoice { protected get; init; }
		
		public required Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact { protected get; init; }
		
		public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
		
		#pragma warning disable CS1998
		protected override async IAsyncEnumerable<object> ConvertItemAsync(ArInvoiceJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		#pragma warning restore CS1998
		{
			// The Id is checked before any switch, so a record without one fails even when every
			// output is disabled.
			var id = Input.Id ?? throw new InvalidDataException("Is a required field but appears to be missing from the data.");
			
			if (Include_ArInvoice.IsEnabled())
			{
				var packet = new Frame<ArInvoicePacket>()
				{
					Original =
					{
						Id = id,
						Subject = Input.Subject ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."),
						Due = {At = Input.Due_At},
						Issued = { At = Input.Date },
						Outstanding = { Override = Input.Amount_Outstanding ?? 0 },
						Total = { Override = Input.Amount_Total ?? 0 },
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				};
				
				yield return packet.WithMeta(Input).CreateIfValid();
			}
			
			// Each tuple holds the switch, the suffix for the link Id, the target Id and the table
			// the target lives in.
			foreach (var (include, extra_Suffix, extra_Id, extra_Table) in new[]
			{
				(Include_ArInvoiceRelatedContact.IsEnabled(), "BillingRecipient", Input.BillingRecipient_Id, MigrationDbContextTables.ContactPacket),
				(Include_ArInvoiceRelatedContact.IsEnabled(), "Client", Input.Client_Id, MigrationDbContextTables.ContactPacket),
				(Include_ArInvoiceRelatedContact.IsEnabled(), "ResponsibleParty", Input.ResponsibleParty_Id, MigrationDbContextTables.ContactPacket),
				(Include_ArInvoiceRelatedMatter.IsEnabled(), "Matter", Input.Matter_Id, MigrationDbContextTables.MatterPacket),
			})
				if (include)
				{
					// A missing target Id only throws when its switch is on, and the suffix keeps
					// the four link Ids of one invoice apart.
					var related = new Frame<ArInvoiceRelatedEntityPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(id, extra_Suffix),
							ArInvoice = { Id = id },
							RelatedTo = PolymorphicIds.From(extra_Id ?? throw new InvalidDataException("Is a required field but appears to be missing from the data."), extra_Table),
						},
					};
					
					yield return related.CreateIfValid();
				}
		}
	}
}
