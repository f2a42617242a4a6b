/*
 * Turns cached call records into a phone-call communication packet and participant packets. Each
 * call can yield up to three kinds of output, each gated by its own include option. These are the
 * call itself, the owning user as a participant, and every associated contact as a participant.
 * The call's direction decides which side is To and which is From, and all outputs point back to
 * the same call Id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.HubSpot.Agents
{
	internal class CallAgent : Agent<CallJson, Include_Any>
	{
		public required Include_Communication Include_Communication
		{ protected get; init; }
		public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser
		{ protected get; init; }
		public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact
		{ protected get; init; }
		public required CallDataCache Cache
		{ protected get; init; }
		public required AssociationValueCache_ByFromId<CallPersonAssociationValueCache> PersonParticipants
		{ protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			CallJson Input, QueryExtractorInputContext InputContext)
		{
			var Id = GetCallId(Input.Id);
			// By default the user is To and contacts are From; an OUTBOUND direction swaps them,
			// so an outbound call gives the user From and each contact To.
			var Role = CommunicationParticipatingPacketRole.To;
			var OtherRole = CommunicationParticipatingPacketRole.From;
			if (GetString(Input, CustomProperties.Call_Direction).AsText().Equals("OUTBOUND"))
				(Role, OtherRole) = (OtherRole, Role);

			if (Include_Communication.IsEnabled(false))
			{
				var Body = GetString(Input, CustomProperties.Call_Description);
				var Item = new Frame<CommunicationPacket>();
				Item.Original.Id = Id;
				Item.Original.Kind = CommunicationPacketKind.PhoneCall;
				Item.Original.Subject = GetString(Input, CustomProperties.Call_Subject);
				// The description is read as HTML for the body text.
				Item.Original.Body = TextMember.FromHtml(Body);
				Item.Original.Created.At = Input.CreatedAt;
				Item.Original.Created.By = GetCreatedBy(Input).FromUser();
				Item.Original.Updated.At = Input.UpdatedAt;
				Item.Original.Updated.By = GetUpdatedBy(Input).FromUser();
				Item.Source.Content = Serialize(Input);
				var Result = Item.CreateIfValid();
				yield return Result;
			}

			if (Include_CommunicationParticipatingUser.IsEnabled(false))
			{
				var Item = new Frame<CommunicationParticipatingEntityPacket>();
				// The user participant reuses the call's own Id, so each call yields at most one
				// user participant.
				Item.Original.Id = Id;
				Item.Original.Role = Role;
				Item.Original.Communication.Id = Id;
				Item.Original.Participant.Type = MigrationDbContextTables.UserPacket;
				Item.Original.Participant.Id = GetOwnerId(Input);
				var Result = Item.CreateIfValid();
				yield return Result;
			}

			if (Include_CommunicationParticipatingContact.IsEnabled(false))
			{
				// Associated contacts are looked up by the raw call Id, not the converted one.
				foreach (var PersonParticipant in PersonParticipants.ByIds[Input.Id])
				{
					var PersonId = GetPersonId(PersonParticipant.ToObjectId);
					// Each contact link gets its own aggregate Id built from the call Id, the
					// person Id and the optional association definition Id, instead of reusing the
					// call Id.
					var Id2 = Frame.AggregateId(
						Id, PersonId, PersonParticipant.AssociationDefinition?.Id);
					var Item = new Frame<CommunicationParticipatingEntityPacket>();
					Item.Original.Id = Id2;
					Item.Original.Role = OtherRole;
					Item.Original.Communication.Id = Id;
					Item.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
					Item.Original.Participant.Id = PersonId;
					var Result = Item.CreateIfValid();
					yield return Result;
				}
			}
		}

		/// <summary>
		/// Items come straight from the call cache; the token is not passed on.
		/// </summary>
		protected override IAsyncEnumerable<CallJson> GetItemsAsync(CancellationToken Token)
			=> Cache;
	}
}
