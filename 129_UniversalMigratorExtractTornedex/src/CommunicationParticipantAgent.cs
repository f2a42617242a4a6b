/*
 * Converts each activity party record into at most one participation packet. A party becomes a
 * user or contact participant, a bare e-mail address participant, or a related matter. The choice
 * depends on the party's resolved table type and the include settings. Deleted parties, and
 * untyped parties that have an address, are routed as e-mail address participants. Records are
 * read through a node walker restricted by an activity filter.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class CommunicationParticipantAgent :
	QueryAgent<ActivityPartyJson, Include_Any>
{
	#region Constructors

	#endregion

	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }

	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }

	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		ActivityPartyJson Input,
		QueryExtractorInputContext InputContext,
		ApiClient ApiClient)
	{
		// Missing values are kept as default rather than replaced by a placeholder.
		var Id = Input.Id ?? default!;
		var Communication_Id = Input.Activity_Id ?? default!;
		var Participant_Email = Input.Party_Address ?? default!;
		var Participant_Id = Input.Party_Id ?? default!;
		var Participant_Type = GetTableType(Input.Party_Type);
		// The name is the first non-blank of the internal and external party names. For example, a
		// blank internal name with external "Ann" gives "Ann".
		var Participant_Name = new[] { Input.Party_Name, Input.Party_Name_External }.WhereIsNotBlank().Coalesce();

		// A deleted party is forced to the e-mail address type even when it has a contact or user
		// type. An untyped party is retyped only if it has an address. An untyped party without
		// one keeps a blank type and may match no branch below.
		if (Input.Party_IsDeleted == true ||
			(Participant_Type.IsBlank() &&
			Participant_Email.IsNotBlank()))
		{
			Participant_Type = MigrationDbContextTables.CommunicationParticipatingEmailAddressPacket;
		}

		var Role = ActivityPartyJsonRoles.Parse(Input.Party_Role);
		// Only the four e-mail roles map to packet roles. Every other parsed role becomes Unknown.
		var Role_Packet = Role switch
		{
			ActivityPartyJsonRole.Email_From => CommunicationParticipatingPacketRole.From,
			ActivityPartyJsonRole.Email_To => CommunicationParticipatingPacketRole.To,
			ActivityPartyJsonRole.Email_CC => CommunicationParticipatingPacketRole.CC,
			ActivityPartyJsonRole.Email_BCC => CommunicationParticipatingPacketRole.BCC,
			_ => CommunicationParticipatingPacketRole.Unknown
		};
		var Serialized_Input = Serialize(Input);
		var View_Url = GetViewUrl(Input);

		// The branches are exclusive and checked in this order, so a type included by the contact
		// or user setting never produces an e-mail address or matter packet. When no branch
		// matches, the record yields nothing.
		if (Include_CommunicationParticipatingContact.Includes_Child(Participant_Type) ||
			Include_CommunicationParticipatingUser.Includes_Child(Participant_Type))
		{
			yield return new Frame<CommunicationParticipatingEntityPacket>
			{
				Original =
				{
					Id = Id,
					Role = Role_Packet,
					Communication =
					{
						Id = Communication_Id
					},
					Participant =
					{
						Type = Participant_Type,
						Id = Participant_Id
					}
				},
				Source =
				{
					Content = Serialized_Input,
					View_Url = View_Url
				}
			}
			.CreateIfValid();
		}
		else if (Include_CommunicationParticipatingEmailAddress.Includes_Packet(Participant_Type))
		{
			yield return new Frame<CommunicationParticipatingEmailAddressPacket>
			{
				Original =
				{
					Id = Id,
					Role = Role_Packet,
					Communication =
					{
						Id = Communication_Id
					},
					Participant =
					{
						Email = Participant_Email,
						Name = Participant_Name
					}
				},
				Source =
				{
					Content = Serialized_Input,
					View_Url = View_Url
				}
			}
			.CreateIfValid();
		}
		else if (Include_CommunicationRelatedMatter.Includes_Child(Participant_Type))
		{
			// Related-entity packets carry no role. The party is stored as a polymorphic reference
			// built from its id and resolved table type.
			yield return new Frame<CommunicationRelatedEntityPacket>
			{
				Original =
				{
					Id = Id,
					Communication =
					{
						Id = Communication_Id
					},
					RelatedTo = PolymorphicIds.From(Participant_Id, Participant_Type)
				},
				Source =
				{
					Content = Serialized_Input,
					View_Url = View_Url
				}
			}
			.CreateIfValid();
		}
	}

	/// <summary>
	/// The walker applies the ActivityId_PointsToEmail filter as the query's Where clause, so only
	/// the parties it selects are converted.
	/// </summary>
	protected override Task<ConcurrentNodeWalker<ActivityPartyJson>> GetNodeWalkerAsync(ApiClient ApiClient, TableEndpointBase<ActivityPartyJson> Endpoint, CancellationToken Token) =>
		TableEndpointExtensions.GetNodeWalkerAsync(
			Endpoint,
			new()
			{
				Where = EndpointQueries.ActivityId_PointsToEmail()
			},
			Token);
}
