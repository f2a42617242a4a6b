/*
 * Maps each cached project row to one matter packet when matter extraction is enabled, keyed by
 * the project id and linked to its client contact.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EBillity.Agents
{
	internal class MatterAgent
		: Agent<MatterCsv, Include_Any>
	{
		required public Include_Matter Include_Matter { protected get; init; }
		required public ProjectCsvQuery Cache { protected get; init; }
		protected sealed override async IAsyncEnumerable<object> ConvertItemAsync( MatterCsv Input, QueryExtractorInputContext InputContext )
		{
			// This plain project id string matches the matter parent id built by
			// InvoiceDocumentFileAgent, so the two formats must stay in step.
			var		Id			= $"{Input.Project_Id}"		;

			if ( Include_Matter.IsEnabled())
			{
				var Packet = new Frame<MatterPacket>();

				Packet.Original.Id						= Id;

				Packet.Original.Subject					= Input.Name.Coalesce();
				Packet.Original.Description				= Input.Description.JoinColon();

				// A row with any ClosedDate becomes Closed, with Date_Closed set to that date; a
				// null ClosedDate keeps the matter Open.
				Packet.Original.Status
					=
					Input.ClosedDate is null
					?
					PacketStatus.Open
					:
					PacketStatus.Closed
					;

				Packet.Original.Date_Closed				= Input.ClosedDate;
				Packet.Original.Date_Opened				= Input.CreatedDate;

				Packet.Original.ClientContact.Id		= GetClientId(Input.Client_Id);

				Packet.Original.Created.At				= Input.InsertedDate;
				Packet.Original.Updated.At				= Input.UpdatedDate;
				Packet.Source.Content			= Serialize(Input);

				yield return Packet.Create();
			}
		}
		protected sealed override IAsyncEnumerable<MatterCsv>? GetItemsAsync(CancellationToken Token)
		{
			return Cache;
		}
	}
}
