/*
 * Turns each lawsuit party record, streamed from Cache, into matter participating entity packets
 * linking a contact to a lawsuit's matter. One packet is emitted per role: the party type's name
 * and optionally a client role.
 */
using System.Buffers;

namespace UniversalMigrator.Extract.CasePacer.Agents;

using Connectivity.CasePacer;
using Storage;
using Common.CasePacer;

internal class LawSuitPartyAgent
	: Agent<LawSuitPartyJson, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required LawSuitPartyApiCache Cache { protected get; init; }
	public required LawSuitPartyTypeApiCache AllRoles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( LawSuitPartyJson Input, QueryExtractorInputContext InputContext,
		AgentContext AgentContext )
	{
		var Identifier = AgentHelpers.GetLawSuitPartyId( Input.Id );

		// With this include disabled, no packets are yielded for the record.
		if( Include_MatterParticipatingContact.IsEnabled() )
		{
			var Roles = new List<string>();

			var PartyId = AgentHelpers.GetPartyId( Input.PartyId );
			var PartyType = MigrationDbContextTables.ContactPacket;

			// An unknown party type id falls back to "Participant". A non-blank SubType is then
			// joined onto the name, so "Plaintiff" with subtype "Minor" gives an aggregate of
			// both.
			var RoleName = AllRoles.ById.TryGetValue( Input.LawsuitPartyTypeId )?.LawsuitPartyTypeName ?? "Participant";
			if( Input.SubType.IsNotBlank() )
				RoleName = Frame.AggregateId( RoleName, Input.SubType );

			Roles.Add( RoleName );

			// Only an explicit true adds the client role as a second packet.
			if( Input.ClientFlag == true )
				Roles.Add( CustomFieldDefinitionPacketNames.Client );

			foreach( var Role in Roles )
			{
				var Packet = new Frame<MatterParticipatingEntityPacket>();
				// The role is appended to the id so that two packets from one party get distinct
				// ids.
				Packet.Original.Id = Frame.AggregateId( Identifier, Role );
				Packet.Original.Matter.Id = AgentHelpers.GetLawSuitId( Input.LawsuitId );
				Packet.Original.Participant.Type = PartyType;
				Packet.Original.Participant.Id = PartyId;
				Packet.Original.Participant.Role = Role;

				Packet.Source.Content = Serialize( Input );
				Packet.Source.View_Url = GetViewUrl( Input );

				var Result = AgentHelpers.WithMeta( Packet, Input ).Create();
				yield return Result;
			}
		}
	}
	protected override IAsyncEnumerable<LawSuitPartyJson> GetItemsAsync( CancellationToken Token )
		=> Cache;
}
